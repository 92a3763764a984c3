using UnityEngine;
using Xunit;

// The engine stand-in is one static scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a new scene as the example builds it, with nothing saved.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Scene.Build();
        Macros.GetInstance().sessionScore = 0;
        Macros.GetInstance().blastBallsNum = 0;
        Macros.GetInstance().lastBlockPos = Vector3.zero;
        Handheld.vibrations = 0;
    }

    protected static void Step(float seconds = 1 / 60f)
    {
        for (float t = 0; t < seconds - 0.001f; t += 1 / 60f)
            Host.Step(1 / 60f);
    }

    protected static GameObject Clone(string name) => GameObject.Find(name + "(Clone)");
}
