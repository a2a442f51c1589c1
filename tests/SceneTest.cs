/*
 * Gives each test class a freshly reset engine, a rebuilt scene and captured console output, plus
 * helpers for running text commands and checking objects and sounds. Parallel test runs are turned
 * off for the assembly because every test shares the same static scene and console.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a cleared stand-in and the example's scene, driven by its commands.
public abstract class SceneTest : IDisposable
{
    readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        // The engine is reset before output is redirected and the scene is built, so nothing left
        // over from an earlier test is captured or found.
        Engine.Reset();
        Console.SetOut(output);
        Scene.Build();
    }

    /// <summary>
    /// Puts the console back onto standard output with auto flush, so later prints are not held in
    /// this test's buffer.
    /// </summary>
    public void Dispose() { Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true }); }

    protected string Output { get { return output.ToString(); } }

    protected static UiManager Ui { get { return UiManager.Instance; } }
    protected static ScManager Sc { get { return ScManager.Instance; } }

    /// <summary>
    /// GameObject.Find finds only active objects, so an inactive panel counts as not shown.
    /// </summary>
    protected static bool Shown(string name) { return GameObject.Find(name) != null; }

    /// <summary>
    /// The index follows the order of the owner's AudioSource components; an index past the end
    /// throws.
    /// </summary>
    protected static AudioSource Sound(MonoBehaviour owner, int index) { return owner.GetComponents<AudioSource>()[index]; }

    // Runs the commands and returns what they printed.
    protected string Do(params string[] commands)
    {
        // Records where the buffer ends, so only the text printed by these commands is returned.
        int start = output.GetStringBuilder().Length;
        foreach (var command in commands) Program.Execute(command);
        return output.ToString().Substring(start);
    }

    protected void StartLevel(int id)
    {
        // The four seconds let the startup fader and menu finish, and the last second lets the
        // level start.
        Do("run 4", "press Btn_Play", "level " + id, "press Btn_StartGame", "run 1");
    }
}
