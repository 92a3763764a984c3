// The start: does the engine's part through the stand-in and plays one round with the game's code.
// Usage: dotnet run --project example [firePower] [number] [skin]
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// Missing arguments fall back to fire power 120, number "10" and skin 1; a malformed one makes the
// Parse call throw before the scene is built.
float firePower = args.Length > 0 ? float.Parse(args[0]) : 120;
string number = args.Length > 1 ? args[1] : "10";
int skin = args.Length > 2 ? int.Parse(args[2]) : 1;
const float frame = 1 / 60f;

Scene.Build();
var game = GameController.GetInstance();
game.setFirePower(firePower);
game.setCurrentSkin(skin);
SkinAnimation.Instance.enableSkinItems();
SkinAnimation.Instance.startAnimation();

var camera = Camera.main.transform;
// The shake tween puts the camera back on its start when it ends, so movement is checked after
// every step rather than once at the end.
var still = camera.position;
bool shook = false;
void Step()
{
    Host.Step(frame);
    shook |= camera.position != still;
}
List<GameObject> AllBalls() => new[] { "Ball_s", "Ball_m", "Ball_l", "Ball_xl" }.SelectMany(GameObject.FindGameObjectsWithTag).ToList();
string Label(GameObject ball) => ball.GetComponentInChildren<TextMeshPro>().text;

// Starts with one Ball_m at (0, 2, 0); the 1000-shot cap ends the loop even if some ball never
// leaves.
var balls = new List<GameObject> { Scene.Spawn(1, number, new Vector3(0, 2, 0)) };
for (int shots = 0; balls.Count > 0 && shots < 1000; shots++)
{
    var ball = balls[0];
    var before = AllBalls();
    Scene.Fire(ball);
    Step();
    // A destroyed ball tests false once the step's deferred destroys have run, so a ball still
    // alive was hit without bursting and stays first in line.
    if (ball)
    {
        var sprite = ball.GetComponent<SpriteRenderer>().sprite;
        Console.WriteLine($"> hit {ball.name}: number {ball.GetComponent<Text>().text}, label {Label(ball)}, look {sprite?.name}, score {Macros.GetInstance().sessionScore}");
        continue;
    }
    balls.RemoveAt(0);
    // Balls present now but not before the shot are the split's halves; none means the ball burst.
    var parts = AllBalls().Except(before).ToList();
    Console.WriteLine(parts.Count == 0 ? $"> {ball.name} burst, score {Macros.GetInstance().sessionScore}"
        : $"> {ball.name} split into " + string.Join(" and ", parts.Select(p => $"{p.name} labelled {Label(p)}")));
    balls.AddRange(parts);
}

// Five more seconds of steps let the coroutines and tweens started by the shots finish.
for (int i = 0; i < 300; i++)
    Step();
Console.WriteLine($"> coins dropped: {GameObject.FindGameObjectsWithTag("Coin").Length}");
Console.WriteLine($"> balls blasted: {Macros.GetInstance().blastBallsNum} this round, {game.getBlastBallNum()} saved");
Console.WriteLine($"> clips played: {string.Join(", ", Scene.Audio.played.Select(p => p.clip.name))}");
Console.WriteLine($"> camera shook: {(shook ? "yes" : "no")}");
foreach (var prop in typeof(SkinAnimation).GetFields().Select(f => f.GetValue(SkinAnimation.Instance)).OfType<GameObject>().Where(g => g.activeInHierarchy))
    Console.WriteLine($"> skin {skin} prop {prop.name} after 5 s more: at {prop.transform.position}, turned {prop.transform.eulerAngles}");
