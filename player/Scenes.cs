using UnityEngine;

/// <summary>
/// The scenes that the game's Unity project holds, built in code: scene "0" plays the intro
/// movie, scene "1" holds the objects that Main.Start looks up and the Main behaviour.
/// </summary>
public static class Scenes
{
    public static void Build(string name)
    {
        if (name == "0")
        {
            new GameObject("PlayMovie").AddComponent(typeof(PlayMovie));
        }
        if (name == "1")
        {
            // The game's tiles and text are turned 180° for this camera.
            GameObject camera = new GameObject("Main Camera");
            camera.AddComponent(typeof(Camera));
            camera.transform.position = new Vector3(0, 0, -10);
            camera.transform.rotation = Quaternion.AngleAxis(180, Vector3.forward);
            string[] sources = { "Music0", "Sound0", "Sound1", "Sound2", "Sound3", "Sound4", "Sound5", "Sound6", "Sound7", "Sound8", "Sound9", "BoilerSound", "sekundomer_sound" };
            foreach (string source in sources)
                new GameObject(source).AddComponent(typeof(AudioSource));
            new GameObject("Main").AddComponent(typeof(Main));
        }
    }
}
