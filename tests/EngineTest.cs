using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Empties the stand-in's scene for each test and keeps what the scripts log.</summary>
public abstract class EngineTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter log = new StringWriter();

    protected EngineTest()
    {
        Host.Reset();
        Console.SetOut(log);
    }

    public void Dispose() => Console.SetOut(console);
}
