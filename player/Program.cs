// Starts the game as the engine's host does, on the editor branch: scene "0", then frames of
// 1/60 s driven by commands read from standard input, one a line:
//   tap X Y    the mouse pressed at screen pixel X, Y (from the bottom left) for one frame, released the next,
//              then two frames with no input as a finger leaves
//   down X Y   pressed at X, Y for one frame;  move X Y  held and moved to X, Y;  up  released
//   key NAME   a KeyCode (Escape, F1, F2, F3, F4, F10) held for one frame
//   wait N     N frames with no input
//   state      prints Main's state in one line
using System;
using System.IO;
using UnityEngine;

const float frame = 1f / 60;
Application.platform = RuntimePlatform.WindowsEditor;
Application.dataPath = Path.GetFullPath("Assets");
Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "player-persistent-data");
Directory.CreateDirectory(Application.persistentDataPath);
Screen.width = 640;
Screen.height = 1136;
EngineHost.SceneBuilder = Scenes.Build;
Scenes.Build("0");

Vector3 mouse = Vector3.zero;
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (word.Length == 0) continue;
    if (word.Length == 3) mouse = new Vector3(float.Parse(word[1]), float.Parse(word[2]), 0);
    switch (word[0])
    {
        case "tap":
            EngineHost.RunFrame(frame, mouse, true);
            for (int i = 0; i < 3; i++) EngineHost.RunFrame(frame, mouse, false);
            break;
        case "down":
        case "move":
            EngineHost.RunFrame(frame, mouse, true);
            break;
        case "up":
            EngineHost.RunFrame(frame, mouse, false);
            break;
        case "key":
            EngineHost.RunFrame(frame, mouse, false, Enum.Parse<KeyCode>(word[1]));
            break;
        case "wait":
            for (int i = 0; i < int.Parse(word[1]); i++) EngineHost.RunFrame(frame, mouse, false);
            break;
        case "state":
            Console.WriteLine("MenuStatus={0} MenuLobbyStatus={1} GameStatus={2} CurentLivel={3} ScoreCount={4} BarrelChemicals={5} BarrelDynamite={6} Bowling={7} Light={8} SandTime={9}",
                Main.MenuStatus, Main.MenuLobbyStatus, Main.GameStatus, Main.CurentLivel, Main.ScoreCount,
                Main.BarrelChemicalsCount, Main.BarrelDynamiteCount, Main.BowlingCount, Main.LightCount, Main.SandTimeCount);
            break;
        default:
            Console.WriteLine("Unknown command: " + line);
            break;
    }
}
