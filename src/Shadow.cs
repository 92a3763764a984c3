using UnityEngine;

/// <summary>
/// Keeps a child "shadowObj" sprite on the ground under a falling body, fading it with fall speed.
/// </summary>
public class Shadow : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        // Only below y = -1 does the shadow show; above that it stays fully transparent.
        if (this.transform.position.y <= -1f)
        {
            SpriteRenderer render = this.transform.Find("shadowObj").GetComponent<SpriteRenderer>();
            // A black shadow whose alpha is -velocity.y / 50, so a falling body (negative velocity)
            // makes it more opaque; at -10 units/s alpha is 0.2.
            render.color = new Color(0, 0, 0, -this.GetComponent<Rigidbody2D>().velocity.y / 50);
            // Reset every frame so the shadow does not spin with the rotating parent.
            this.transform.Find("shadowObj").rotation = Quaternion.identity;
            // Pins the shadow to ground height -2.7 while following the parent's x.
            this.transform.Find("shadowObj").position = new Vector3(this.transform.position.x, -2.7f, 0);
        }
        else
        {
            this.transform.Find("shadowObj").GetComponent<SpriteRenderer>().color = new Color(255, 255, 255, 0);
        }
    }
}
