/*
 * Tests each script by building its objects by hand, as a scene would, then driving them with
 * Engine.Run and asserting on positions, clips, materials and saved values. Engine.Run(0.25f) is
 * exactly one frame, so the first run gives Start, and each later run gives one Update plus any
 * due timers. The tests share the engine's static clocks, objects and PlayerPrefs, so each one
 * starts from Engine.Reset.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a script of src/: each builds its objects as a scene would and runs frames
/// through the engine stand-in. The engine's state is static, so these run one at a time.
/// </summary>
public class ScriptTests
{
    /// <summary>
    /// xUnit makes a new instance for every fact, so this resets the build list, touches, saved
    /// values, both clocks and timeScale before each test.
    /// </summary>
    public ScriptTests() => Engine.Reset();

    /// <summary>
    /// The 60 s default outlasts every run in these tests, so a clip that was played stays playing
    /// unless a script stops it or replaces it.
    /// </summary>
    static AudioClip Clip(string name, float length = 60) => new AudioClip { name = name, length = length };

    /// <summary>
    /// Compares each axis within a tolerance of 0.01, because the camera values come from float
    /// trigonometry.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 0.01);
        Assert.Equal(expected.y, actual.y, 0.01);
        Assert.Equal(expected.z, actual.z, 0.01);
    }

    [Fact]
    public void SplashStartsAdsAndLoadsTheNextSceneAfterThreeSecondsEvenIfPaused()
    {
        Engine.Scenes.Add(() => new GameObject("Splash").AddComponent<AdInitialization>());
        Engine.Scenes.Add(() => new GameObject("Game"));
        // With timeScale 0, Time.time stays at 0, so Invoke and WaitForSeconds timers never come
        // due. Engine.Run counts unscaled time, so the test expects the scene load to follow the
        // unscaled clock.
        Time.timeScale = 0;
        Application.LoadLevel(0);
        Assert.Equal("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.PublisherId);
        // 2.75 s is 11 frames, which is one frame short of 3 s.
        Engine.Run(2.75f);
        Assert.Equal(0, Application.loadedLevel);
        Engine.Run(0.25f);
        Assert.Equal(1, Application.loadedLevel);
        // Unload cleared the splash objects, so the only active Untagged object left is the new
        // scene's Game.
        Assert.Equal("Game", GameObject.FindGameObjectWithTag("Untagged").name);
    }

    [Fact]
    public void CameraOrbitsThePlayerOnAOneFingerDrag()
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.transform.position = new Vector3(1, 2, 3);
        var hidden = new GameObject("Hidden");
        hidden.SetActive(false);
        var camera = new GameObject("Camera").AddComponent<AnotherCamera>();
        // The target starts on another object, and the test expects one frame to replace it with
        // the tagged Player.
        camera.target = hidden.transform;
        Engine.Run(0.25f);
        Assert.Same(player.transform, camera.target);

        void Drag(TouchPhase phase, float dx, float dy)
        {
            Engine.Touches.Add(new Touch { phase = phase, deltaPosition = new Vector2(dx, dy) });
            Engine.Run(0.25f);
        }
        Drag(TouchPhase.Began, 10, -5);
        // A Began touch leaves the camera where it was, so only Moved touches turn it.
        Near(new Vector3(0, 0, 0), camera.transform.position);
        Drag(TouchPhase.Moved, 10, -5);
        // The offset (-7.49, 2.08, -6.29) has length 10. It is -10 times the forward vector of
        // pitch 12 and yaw 50, giving (sin50·cos12, -sin12, cos50·cos12) = (0.749, -0.208, 0.629).
        Near(new Vector3(1 - 7.49f, 2 + 2.08f, 3 - 6.29f), camera.transform.position);
        Near(new Vector3(12, 50, 0), camera.transform.eulerAngles);
        Drag(TouchPhase.Moved, 0, -100);
        // Large drags give 80 here and then 340 (that is, -20, because eulerAngles wraps into
        // 0..360). These are the pitch limits the test expects.
        Near(new Vector3(80, 50, 0), camera.transform.eulerAngles);
        Drag(TouchPhase.Moved, 0, 200);
        Near(new Vector3(340, 50, 0), camera.transform.eulerAngles);
    }

    [Fact]
    public void MusicFollowsSoundOnOff()
    {
        var music = new GameObject("Music");
        var source = music.AddComponent<AudioSource>();
        source.clip = Clip("Track", 1);
        music.AddComponent<BackAudio>();
        Engine.Run(0.25f);
        Assert.True(source.isPlaying);
        // The clip lasts 1 s, so it is still playing at 1.75 s only if the script restarts it.
        Engine.Run(1.5f);
        Assert.True(source.isPlaying);
        PlayerPrefs.SetInt("SoundOnOff", 1);
        Engine.Run(0.25f);
        Assert.False(source.isPlaying);
        PlayerPrefs.SetInt("SoundOnOff", 2);
        Engine.Run(0.25f);
        Assert.False(source.isPlaying);
        // A value of 2 neither stops nor starts the source, so a manual Play survives the next
        // frame.
        source.Play();
        Engine.Run(0.25f);
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void PaintPickerSavesOnlyUnlockedColours()
    {
        var colours = new[] { "Red", "Blue", "Green", "Gold" }.Select(n => new Material { name = n }).ToArray();
        var body = new GameObject("TrainBody");
        var renderer = body.AddComponent<Renderer>();
        renderer.materials = new[] { new Material { name = "Paint" } };
        var picker = new GameObject("Picker").AddComponent<ClrScript>();
        picker.colour = colours;
        picker.TrainBody = body;
        picker.AdPan = new GameObject("AdPan");
        picker.SelectBtn = new GameObject("SelectBtn");
        PlayerPrefs.SetInt("BusColour", 2);
        Engine.Run(0.25f);
        // A saved BusColour of 2 selects colours[2] at Start. The getter returns a copy, so each
        // read sees the current array.
        Assert.Same(colours[2], renderer.materials[0]);

        void Shows(Material colour, bool adPan, int saved)
        {
            Assert.Same(colour, renderer.materials[0]);
            Assert.Equal(adPan, picker.AdPan.activeInHierarchy);
            Assert.Equal(!adPan, picker.SelectBtn.activeInHierarchy);
            Assert.Equal(saved, PlayerPrefs.GetInt("BusColour"));
        }
        // Trace of the indices: 2→3 is locked, shows AdPan and keeps save 2. 3→0 wraps and saves
        // 0. 0→1 is locked. Once clr1 is set, 1 saves 1. Two steps back go 1→0→3, where 0 is saved
        // on the way.
        picker.clr();
        Shows(colours[3], true, 2);
        picker.clr();
        Shows(colours[0], false, 0);
        picker.clr();
        Shows(colours[1], true, 0);
        PlayerPrefs.SetInt("clr1", 1);
        picker.clrBack();
        Shows(colours[0], false, 0);
        picker.clr();
        Shows(colours[1], false, 1);
        picker.clrBack();
        picker.clrBack();
        Shows(colours[3], true, 0);
    }

    [Fact]
    public void RadioPlaysItsClipsTwentySecondsApart()
    {
        var radio = new GameObject("Radio");
        var source = radio.AddComponent<AudioSource>();
        var playlist = radio.AddComponent<DifferentAudios>();
        playlist.clip = new[] { Clip("News"), Clip("Song") };
        Engine.Run(20);
        Assert.False(source.isPlaying);
        // At 20.25 s the first clip starts.
        Engine.Run(0.25f);
        Assert.Same(playlist.clip[0], source.clip);
        Assert.True(source.isPlaying);
        Engine.Run(19.75f);
        Assert.Same(playlist.clip[0], source.clip);
        Engine.Run(0.25f);
        // Clip 1 starts at 40.25 s, while clip 0 (60 s long) is still playing, so the switch
        // follows time and not the end of the clip.
        Assert.Same(playlist.clip[1], source.clip);
        Assert.True(source.isPlaying);
    }

    [Fact]
    public void SoundButtonCyclesTheTracksThatBackAudioPlays()
    {
        var music = new GameObject("Music");
        var source = music.AddComponent<AudioSource>();
        music.AddComponent<BackAudio>();
        var sound = music.AddComponent<GameSound>();
        sound.otherClip1 = Clip("One");
        sound.otherClip2 = Clip("Two");
        Engine.Run(0.25f);
        Assert.Same(sound.otherClip1, source.clip);
        Assert.True(source.isPlaying);
        sound.SoundBtn();
        Assert.Same(sound.otherClip2, source.clip);
        // Assigning a clip stops playback, so the new track plays only after the next frame.
        Assert.False(source.isPlaying);
        Engine.Run(0.25f);
        Assert.True(source.isPlaying);
        sound.SoundBtn();
        Engine.Run(0.25f);
        Assert.Null(source.clip);
        Assert.False(source.isPlaying);
        // The button cycles One, Two, no clip, then One again.
        sound.SoundBtn();
        Assert.Same(sound.otherClip1, source.clip);
    }

    [Fact]
    public void BriefingShowsTwoPartsThenClosesAndLevelZeroKeepsThePanel()
    {
        InstructionScreen Briefing(int level)
        {
            // Each briefing resets the engine, so the second case starts again at time 0.
            Engine.Reset();
            PlayerPrefs.SetInt("LevelNumber", level);
            var briefing = new GameObject("Briefing").AddComponent<InstructionScreen>();
            briefing.DownImageText = new GameObject("DownImageText");
            briefing.Instruction = new GameObject("Text").AddComponent<Text>();
            briefing.LevelAudios = new GameObject("LevelAudios").AddComponent<AudioSource>();
            briefing.Chkpt = new GameObject("Chkpt").AddComponent<AudioSource>();
            briefing.youwin = new GameObject("youwin").AddComponent<AudioSource>();
            briefing.First = Enumerable.Range(0, 13).Select(i => Clip("First" + i)).ToArray();
            briefing.Second = Enumerable.Range(0, 13).Select(i => Clip("Second" + i)).ToArray();
            return briefing;
        }

        var four = Briefing(4);
        Engine.Run(0.25f);
        Assert.True(four.DownImageText.activeInHierarchy);
        Assert.Equal("Fire Fighter", four.Instruction.text);
        // LevelNumber 4 picks index 4 of both First and Second.
        Assert.Same(four.First[4], four.LevelAudios.clip);
        Assert.True(four.LevelAudios.isPlaying);
        Engine.Run(5);
        Assert.Equal("You need to collect water, Fly through Ring to collect water", four.Instruction.text);
        Assert.Same(four.Second[4], four.LevelAudios.clip);
        Assert.True(four.LevelAudios.isPlaying);
        Assert.True(four.DownImageText.activeInHierarchy);
        Engine.Run(5);
        Assert.False(four.DownImageText.activeInHierarchy);

        var zero = Briefing(0);
        zero.Chkpt.clip = Clip("Checkpoint");
        // While Chkpt plays, the test expects the level-0 voice clip to be set but not played.
        zero.Chkpt.Play();
        Engine.Run(0.25f);
        Assert.Same(zero.First[0], zero.LevelAudios.clip);
        Assert.False(zero.LevelAudios.isPlaying);
        Engine.Run(15);
        Assert.Null(zero.Instruction.text);
        Assert.True(zero.DownImageText.activeInHierarchy);
    }
}
