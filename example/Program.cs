// Starts BitBeasts on the Unity stand-in: the scene starts, then each typed line is a click.
using System;
using UnityEngine;

Scene scene = Scene.Build();
EngineLoop.RunUntilIdle();
Console.WriteLine("window: " + Screen.width + "x" + Screen.height + (Screen.fullScreen ? ", full screen" : ""));
Console.WriteLine(scene.Show());
string line;
while ((line = Console.ReadLine()) != null)
{
    scene.Click(line);
}
