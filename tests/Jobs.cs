using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of ../shared/JOBS.md, through the scenes as the example builds them.</summary>
public class Jobs
{
    readonly StringWriter output = new StringWriter();

    public Jobs()
    {
        Engine.Reset();
        Scenes.Register();
        Console.SetOut(output);
    }

    static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Assert.True(Host.Do(command), command);
        }
    }

    static bool Shown(string name)
    {
        return Host.Named(name).activeInHierarchy;
    }

    static T Get<T>(string name)
    {
        return Host.Named(name).GetComponent<T>();
    }

    static string Scene()
    {
        return SceneManager.GetActiveScene().name;
    }

    [Fact]
    public void SplashKeepsTheMusicAndOpensTheMenuAfterTwoSeconds()
    {
        Do("scene Splash", "wait 1.9");
        Assert.Equal("Splash", Scene());
        Do("wait 0.2");
        Assert.Equal("Main_Menu", Scene());
        Do("scene Stage_Selection");
        Assert.True(Shown("Bg(Clone)"));
    }
}
