// The start: does the engine's part for the scripts of src/ with the engine stand-in of stubs/.
// It builds the build list in code (placeholder clips and materials stand in for art), loads
// scene 0, runs about 45 s of frames, gives a player's input at fixed moments and prints what the
// screen and speakers show. Usage: dotnet run --project example -- [level] [sound]
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// What a player's earlier play would have saved; the colour unlock flags are never set.
PlayerPrefs.SetInt("LevelNumber", args.Length > 0 ? int.Parse(args[0]) : 1);
PlayerPrefs.SetInt("SoundOnOff", args.Length > 1 ? int.Parse(args[1]) : 0);

AudioClip Clip(string name) => new AudioClip { name = name, length = 30 };
AudioClip[] Clips(string name) => Enumerable.Range(0, 13).Select(i => Clip(name + i)).ToArray();
AudioSource Source(string name) => new GameObject(name).AddComponent<AudioSource>();

AnotherCamera camera = null;
GameSound sound = null;
ClrScript picker = null;
InstructionScreen briefing = null;
AudioSource radio = null;
Engine.Scenes.Add(() => new GameObject("Splash").AddComponent<AdInitialization>());
Engine.Scenes.Add(() =>
{
    new GameObject("Player") { tag = "Player" }.transform.position = new Vector3(0, 1, 0);
    camera = new GameObject("Camera").AddComponent<AnotherCamera>();
    var music = Source("Music").gameObject;
    music.AddComponent<BackAudio>();
    sound = music.AddComponent<GameSound>();
    sound.otherClip1 = Clip("Track1");
    sound.otherClip2 = Clip("Track2");
    picker = new GameObject("PaintPicker").AddComponent<ClrScript>();
    picker.TrainBody = new GameObject("TrainBody");
    picker.TrainBody.AddComponent<Renderer>().materials = new[] { new Material { name = "Primer" } };
    picker.colour = new[] { "Red", "Blue", "Green", "Gold" }.Select(n => new Material { name = n }).ToArray();
    picker.AdPan = new GameObject("AdPan");
    picker.AdPan.SetActive(false);
    picker.SelectBtn = new GameObject("SelectBtn");
    briefing = new GameObject("Briefing").AddComponent<InstructionScreen>();
    briefing.DownImageText = new GameObject("DownImageText");
    briefing.Instruction = new GameObject("Text").AddComponent<Text>();
    briefing.LevelAudios = Source("LevelAudios");
    briefing.Chkpt = Source("Chkpt");
    briefing.youwin = Source("youwin");
    briefing.First = Clips("First");
    briefing.Second = Clips("Second");
    radio = Source("Radio");
    radio.gameObject.AddComponent<DifferentAudios>().clip = new[] { Clip("Radio1"), Clip("Radio2") };
});

string Playing(AudioSource source) => source.isPlaying ? source.clip.name : "-";
string Shown(GameObject o) => o.activeInHierarchy ? "shown" : "hidden";
void Report(string what)
{
    var line = $"{Time.time,5:F2}s scene {Application.loadedLevel} {what,-22}";
    if (briefing)
        line += $"| briefing {Shown(briefing.DownImageText)} \"{briefing.Instruction.text}\" voice {Playing(briefing.LevelAudios)}"
            + $" | music {Playing(sound.GetComponent<AudioSource>())} | radio {Playing(radio)}"
            + $" | body {picker.TrainBody.GetComponent<Renderer>().materials[0]}, AdPan {Shown(picker.AdPan)},"
            + $" SelectBtn {Shown(picker.SelectBtn)} | camera {camera.transform.position}";
    Console.WriteLine(line);
}

Application.LoadLevel(0);
Report("ads started: " + Heyzap.HeyzapAds.PublisherId);
var moments = new (float at, string what, Action input)[]
{
    (3, "next scene loaded", null),
    (3.25f, "briefing, first part", null),
    (8.25f, "briefing, second part", null),
    (13.25f, "briefing closes", null),
    (15, "drag (10, -5)", () => Engine.Touches.Add(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(10, -5) })),
    (16, "tap next colour", () => picker.clr()),
    (17, "tap previous colour", () => picker.clrBack()),
    (18, "tap sound button", () => sound.SoundBtn()),
    (23.25f, "radio, first clip", null),
    (43.25f, "radio, second clip", null),
    (45, "end", null),
};
foreach (var (at, what, input) in moments)
{
    while (Time.time + 0.25f < at)
        Engine.Frame(0.25f);
    input?.Invoke();
    Engine.Frame(0.25f);
    Report(what);
}
