using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

/// <summary>
/// Sits on the object named "Player". Holds the ball looks and prefabs that the scene sets, and
/// scores, drops coins, splits balls and shakes the camera for the shots.
/// </summary>
public class PlayerController : MonoBehaviour
{
    // The seven ball looks; skins 8, 9 and 12 use sprites2.
    public Sprite[] sprites;
    public Sprite[] sprites2;
    public GameObject coin;
    // By size type: 0 Ball_s, 1 Ball_m, 2 Ball_l, 3 Ball_xl.
    public GameObject[] balls;

    public void addScores(float score)
    {
        Macros.GetInstance().sessionScore += score;
    }

    public int getLevelMax()
    {
        return GameController.GetInstance().getCurrentLevelBlocks();
    }

    public void GenerateCoins(Vector3 pos)
    {
        Instantiate(coin).transform.position = pos;
    }

    /// <summary>
    /// Splits a ball of size type 1 to 3 into two balls of the next smaller size at pos, sent
    /// apart left and right, each carrying text as its number.
    /// </summary>
    public void SeparateBalls(string text, Vector3 pos, int BallSizeType)
    {
        for (int side = -1; side <= 1; side += 2)
        {
            GameObject ball = Instantiate(balls[BallSizeType - 1]);
            ball.transform.position = pos;
            ball.GetComponent<Rigidbody2D>().velocity = new Vector2(side * 2f, 0);
            ball.GetComponent<Text>().text = text;
            ball.GetComponentInChildren<TextMeshPro>().text = text;
        }
    }

    public void CameraShake(float duration, float strength)
    {
        Camera.main.transform.DOShakePosition(duration, strength);
    }
}
