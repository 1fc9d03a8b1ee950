/*
 * Engine-driven tests for the level's trap, door, panel, spawner and box scripts. Each test
 * creates components, fills their public fields, runs a frame, and then feeds collision and
 * trigger messages from tagged objects. The assertions then check the effects: Printed counts of
 * sound, animation and trigger lines, active flags, audio state and spawned copies. Touches by the
 * wrong player tag are sent first and must leave every count at zero, so later counts come only
 * from the intended player.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TrapTests : EngineTest
{
    [Fact]
    public void SwingingTrapSoundPlaysTheSwooshWhenPlayerOneEnters()
    {
        SwingingTrapInTriggerSound trap = Add<SwingingTrapInTriggerSound>();
        // The trap plays the AudioSource held in swoosh, so one is attached before the touches and
        // isPlaying is read back afterwards.
        trap.swoosh = trap.gameObject.AddComponent<AudioSource>();
        Engine.Frame();
        Engine.Touch("OnTriggerEnter", Make("PlayerTwo"), trap.gameObject);
        Assert.False(trap.swoosh.isPlaying);
        Engine.Touch("OnTriggerEnter", Make("PlayerOne"), trap.gameObject);
        Assert.True(trap.swoosh.isPlaying);
    }

    /// <summary>
    /// Instantiate appends "(Clone)" to names, so this keeps spawned copies and drops the templates
    /// built with Make, which carry the same tag.
    /// </summary>
    static GameObject[] Copies(string tag) => GameObject.FindGameObjectsWithTag(tag).Where(o => o.name.EndsWith("(Clone)")).ToArray();

    [Fact]
    public void DoorPanelsOpenOnTheFirstTouchByTheirPlayerOnly()
    {
        DoorPanel door = Add<DoorPanel>();
        door.doorAnim = Add<Animator>();
        door.doorOpenSound = Clip("doorOpen");
        door.panelTouchSound = Clip("panelTouch");
        door.doorOpenColor = Color.red;
        door.myRend = Add<Renderer>();
        door.mainCam = Make();
        door.cutSceneCam = MakeHidden();
        TeleportDoorPanel gate = Add<TeleportDoorPanel>();
        gate.gateActiveSound = Clip("gateActive");
        gate.panelTouchSound = Clip("panelTouch");
        gate.effect = MakeHidden();
        gate.collider = Make();
        gate.gateActiveColor = Color.red;
        gate.myRend = Add<Renderer>();
        gate.mainCamTwo = Make();
        gate.cutSceneCam = MakeHidden();
        GameObject one = Make("PlayerOne");
        GameObject two = Make("PlayerTwo");
        Engine.Frame();

        Engine.Touch("OnCollisionEnter", two, door.gameObject);
        Engine.Touch("OnCollisionEnter", one, gate.gameObject);
        // Each panel was touched only by the other player here, so no touch sound may have played
        // yet.
        Assert.Equal(0, Printed("[sound] panelTouch 1"));
        // Two rounds of correct touches: the second round checks that a panel does nothing after
        // its first activation.
        for (int i = 0; i < 2; i++)
        {
            Engine.Touch("OnCollisionEnter", one, door.gameObject);
            Engine.Touch("OnCollisionEnter", two, gate.gameObject);
        }
        Assert.True(door.doorAnim.GetBool("doorTrigger"));
        Assert.Equal(1, Printed("[sound] doorOpen 1"));
        Assert.Equal(1, Printed("[sound] gateActive 1"));
        // One touch sound per panel, 1 from the door plus 1 from the gate, even though each got
        // two correct touches.
        Assert.Equal(2, Printed("[sound] panelTouch 1"));
        Assert.Equal(Color.red, door.myRend.material.color);
        Assert.Equal(Color.red, gate.myRend.material.color);
        AssertActive(true, gate.effect, door.cutSceneCam, gate.cutSceneCam);
        AssertActive(false, gate.collider, door.mainCam, gate.mainCamTwo);
        // After 2.1 s both cutscene cameras are off again and the main cameras are back on, so the
        // cutscene must end before then.
        Engine.Run(2.1f);
        AssertActive(false, door.cutSceneCam, gate.cutSceneCam);
        AssertActive(true, door.mainCam, gate.mainCamTwo);
    }

    [Fact]
    public void PlatformPanelsStartTheirClipsOnceForPlayerOne()
    {
        Animation anim = Add<Animation>();
        doorPanelLvl06 panel = Add<doorPanelLvl06>();
        // Every Animation field on both panels points at one shared component, so the animation
        // counts below are totals across both panels.
        panel.panelAnim = panel.rotatingPlatOne = panel.rotatingPlatTwo = panel.rotatingPlatTree = anim;
        panel.rotatingPlatFour = panel.rotatingPlatFive = anim;
        panel.doorPanelSound = Clip("doorPanel");
        panel.source = MakeHidden();
        panelForRotatingPlatform cycle = Add<panelForRotatingPlatform>();
        cycle.panelAnim = cycle.rotatingPlatformAnim = anim;
        cycle.panelSound = Clip("panel");
        Engine.Frame();

        // Three entries per panel: one PlayerTwo entry that must be ignored, then two PlayerOne
        // entries, where the repeat tests the once-only behaviour.
        foreach (string tag in new[] { "PlayerTwo", "PlayerOne", "PlayerOne" })
        {
            Engine.Touch("OnTriggerEnter", Make(tag), panel.gameObject);
            Engine.Touch("OnTriggerEnter", Make(tag), cycle.gameObject);
        }
        Assert.Equal(3, Printed("[animation] RotatingPlatformAnim_1"));
        Assert.Equal(2, Printed("[animation] rotatingPlatformAnim_2"));
        Assert.Equal(2, Printed("[animation] doorPanelAnimLeftToRight"));
        Assert.Equal(1, Printed("[animation] rotatingCycle_1"));
        // Each sound plays once, although PlayerOne entered each panel twice.
        Assert.Equal(1, Printed("[sound] doorPanel 1"));
        Assert.Equal(1, Printed("[sound] panel 1"));
        AssertActive(true, panel.source);
    }

    [Fact]
    public void TrapsPlayForTheirPlayerAsOftenAsTheirFlagsAllow()
    {
        FallingPlatform platform = Add<FallingPlatform>();
        platform.fallingPlat = Add<Animation>();
        platform.animationToPlay = "platformFall";
        platform.fallingPlatformSound = Clip("platform");
        FallingTree tree = Add<FallingTree>();
        tree.treeAnim = Add<Animator>();
        tree.fallingTreeSound = Clip("tree");
        tree.fallingTreeDust = Add<ParticleSystem>().transform;
        TreeFallsABitMore more = Add<TreeFallsABitMore>();
        more.treeFallsSomeMore = Add<Animator>();
        more.fallSomeMoreTreeSound = Clip("treeMore");
        LogBridge bridge = Add<LogBridge>();
        bridge.treeFallsSomeMore = Add<Animator>();
        fallingRocksLvl06 rocks = Add<fallingRocksLvl06>();
        rocks.fallingRocksAnim = Add<Animation>();
        rocks.fallingRocksSound = Clip("rocks");
        SwingingTrapTrigger swing = Add<SwingingTrapTrigger>();
        swing.swooshSound = Clip("swoosh");
        GameObject one = Make("PlayerOne");
        GameObject two = Make("PlayerTwo");
        Engine.Frame();

        Engine.Touch("OnTriggerEnter", two, tree.gameObject);
        Engine.Touch("OnTriggerEnter", two, rocks.gameObject);
        Engine.Touch("OnTriggerEnter", one, bridge.gameObject);
        Engine.Touch("OnCollisionEnter", two, platform.gameObject);
        Assert.Equal(0, Printed("[trigger] treeFall") + Printed("[animation] fallingRocksLVl06") + Printed("[trigger] fall") + Printed("[animation] platformFall"));
        // Two rounds: a trap that plays each round has no once-only flag, and a trap that plays
        // once has one.
        for (int i = 0; i < 2; i++)
        {
            Engine.Touch("OnCollisionEnter", one, platform.gameObject);
            Engine.Touch("OnTriggerEnter", one, tree.gameObject);
            // The first round uses PlayerOne and the second PlayerTwo, so this tree gets one entry
            // from each player.
            Engine.Touch("OnTriggerEnter", i == 0 ? one : two, more.gameObject);
            Engine.Touch("OnTriggerEnter", one, rocks.gameObject);
            Engine.Touch("OnTriggerEnter", Make("swingingTrap"), swing.gameObject);
        }
        // The falling platform reacts to both of PlayerOne's collisions, giving 2 animations and 2
        // sounds.
        Assert.Equal(2, Printed("[animation] platformFall"));
        Assert.Equal(2, Printed("[sound] platform 1"));
        Assert.Equal(1, Printed("[trigger] treeFall"));
        Assert.Equal(1, Printed("[sound] tree 1"));
        Assert.True(tree.fallingTreeDust.GetComponent<ParticleSystem>().isPlaying);
        // Two "fall" triggers across the two entries (one per player), but the treeMore sound
        // below plays only once.
        Assert.Equal(2, Printed("[trigger] fall"));
        Assert.Equal(1, Printed("[sound] treeMore 1"));
        Assert.Equal(1, Printed("[animation] fallingRocksLVl06"));
        Assert.Equal(1, Printed("[sound] rocks 1"));
        // The swinging trap answers every entry by a "swingingTrap"-tagged object, so two rounds
        // give two swooshes.
        Assert.Equal(2, Printed("[sound] swoosh 100"));
        Engine.Touch("OnTriggerEnter", two, bridge.gameObject);
        Engine.Touch("OnTriggerEnter", two, bridge.gameObject);
        // The bridge ignored PlayerOne earlier but sets "fall" on each PlayerTwo entry: the 2 from
        // before plus these 2 gives 4.
        Assert.Equal(4, Printed("[trigger] fall"));
    }

    [Fact]
    public void SpawnersMakeCopiesAtTheirPlaceAgainAndEachGoesAfterItsTime()
    {
        FallingRock rocks = Add<FallingRock>();
        rocks.transform.position = new Vector3(1, 5, 0);
        rocks.fallingRock = Make("rock");
        rocks.destroyTime = 0.5f;
        // With the random range pinned to 1..1, the rock spawns at a fixed 1 s interval.
        rocks.minValue = rocks.maxValue = 1;
        Laser laser = Add<Laser>();
        laser.transform.position = new Vector3(4, 2, 0);
        laser.LaserEffect = Make("beam");
        laser.laserEffectDestroyTime = 0.5f;
        laser.waitForSecsBeforeBeam = 1;
        RollingStone rolling = Add<RollingStone>();
        rolling.spawnPoint = Make("Untagged", new Vector3(7, 3, 0)).transform;
        rolling.stone = Make("stone");
        rolling.destroyTime = 0.5f;
        Engine.Frame();
        // Only the PlayerOne entry should make a stone; the PlayerTwo entry must not.
        Engine.Touch("OnTriggerEnter", Make("PlayerTwo"), rolling.gameObject);
        Engine.Touch("OnTriggerEnter", Make("PlayerOne"), rolling.gameObject);

        // At 0.2 s there is exactly one copy of each, placed at its spawner or at the spawn point.
        Engine.Run(0.2f);
        Assert.Equal(rocks.transform.position, Assert.Single(Copies("rock")).transform.position);
        Assert.Equal(laser.transform.position, Assert.Single(Copies("beam")).transform.position);
        Assert.Equal(rolling.spawnPoint.position, Assert.Single(Copies("stone")).transform.position);
        // At 0.7 s, with each destroy time 0.5 s, the first copies are gone.
        Engine.Run(0.5f);
        Assert.Empty(Copies("rock").Concat(Copies("beam")).Concat(Copies("stone")));
        // At 1.2 s the rock and the laser have made a second copy on their 1 s cycle, while the
        // stone had only one trigger and stays absent.
        Engine.Run(0.5f);
        Assert.Single(Copies("rock"));
        Assert.Single(Copies("beam"));
    }

    [Fact]
    public void BoxesGoOnTheGroundComeBackAtTheSpawnAndMakeTheirSounds()
    {
        GameObject tnt = Make("tnt");
        tnt.AddComponent<TNTboxDestroy>();
        deadLineForBoxRespawnLevel05 box = Add<deadLineForBoxRespawnLevel05>("box");
        box.boxPrefab = Make("box");
        box.boxSpawnPoint = Make("Untagged", new Vector3(2, 6, 0));
        PushingCreate crate = Add<PushingCreate>();
        crate.BoxFrictionSound = crate.gameObject.AddComponent<AudioSource>();
        crate.BoxFrictionSound.clip = Clip("friction");
        SquizingWoodSound squeeze = Add<SquizingWoodSound>();
        squeeze.gameObject.AddComponent<AudioSource>();
        squeeze.squizSound = Clip("squiz");
        GameObject ground = Make("ground");
        GameObject one = Make("PlayerOne");
        Engine.Frame();

        // A touch by a "wood" object must not remove the TNT box; the frame that follows lets any
        // pending Destroy take effect.
        Engine.Touch("OnCollisionEnter", Make("wood"), tnt);
        Engine.Frame();
        Assert.NotNull(GameObject.FindWithTag("tnt"));
        Engine.Touch("OnCollisionEnter", ground, tnt);
        Engine.Touch("OnTriggerEnter", ground, box.gameObject);
        // Unity runs Destroy at the end of the frame, so this frame is needed before the TNT can
        // be found missing.
        Engine.Frame();
        Assert.Null(GameObject.FindWithTag("tnt"));
        Assert.Equal(box.boxSpawnPoint.transform.position, Assert.Single(Copies("box")).transform.position);
        // Two box-tagged objects exist after the respawn, with the copy at the spawn point.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("box").Length);

        // Three stays in a row must start the friction sound only once.
        for (int i = 0; i < 3; i++)
        {
            Engine.Touch("OnTriggerStay", one, crate.gameObject);
        }
        Assert.Equal(1, Printed("[sound] friction 1"));
        Assert.True(crate.BoxFrictionSound.isPlaying);
        // Leaving the trigger stops the friction sound.
        Engine.Touch("OnTriggerExit", one, crate.gameObject);
        Assert.False(crate.BoxFrictionSound.isPlaying);

        Engine.Touch("OnTriggerEnter", one, squeeze.gameObject);
        // Entries by PlayerOne and by a "wood" object together give exactly one squeaking sound.
        Engine.Touch("OnTriggerEnter", Make("wood"), squeeze.gameObject);
        Assert.Equal(1, Printed("[sound] squiz 1"));
    }
}
