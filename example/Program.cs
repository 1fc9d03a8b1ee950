// The start: does the host's part for one level. It builds the level's objects as its scene would
// hold them, with the fields the Inspector would set, then runs frames, feeds input and reports
// contacts, printing what the scripts computed beside the engine stand-in's own lines.
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Every object gets a Collider because Engine.Touch hands the other side's Collider to OnTrigger
// messages, and an object without one would be reported as null.
GameObject Make(string name, string tag = "Untagged")
{
    GameObject made = new GameObject(name) { tag = tag };
    made.AddComponent<Collider>();
    return made;
}

Player MakePlayer(string tag, Vector3 position)
{
    GameObject body = Make(tag, tag);
    body.transform.position = position;
    body.AddComponent<Rigidbody>();
    body.AddComponent<Animator>();
    Player player = body.AddComponent<Player>();
    // These are set as the Inspector would set them, and Awake and Start run only at the first
    // Engine.Frame, so those methods already see these values.
    player.minJump = 5;
    player.maxJump = 10;
    return player;
}

Player one = MakePlayer("PlayerOne", new Vector3(0, 1, 0));
Player two = MakePlayer("PlayerTwo", new Vector3(0, 1, 4));
SwitchingPlayers switching = Make("SwitchingPlayers").AddComponent<SwitchingPlayers>();
switching.player1 = one.gameObject;
switching.player2 = two.gameObject;
// Both cameras carry the MainCamera tag, and while both are active Camera.main returns CameraOne,
// the first such object created with an enabled Camera.
switching.cam1 = Make("CameraOne", "MainCamera");
switching.cam2 = Make("CameraTwo", "MainCamera");
switching.cam1.AddComponent<Camera>();
switching.cam2.AddComponent<Camera>();
switching.audioListen1 = Make("ListenerOne").AddComponent<AudioListener>();
switching.audioListen2 = Make("ListenerTwo").AddComponent<AudioListener>();

GameObject light = Make("FollowLight");
light.transform.position = new Vector3(8, 1, 0);
FollowLight follow = light.AddComponent<FollowLight>();
follow.radius = 3;
light.AddComponent<NavMeshAgent>();
Make("PlayerFollowLight").AddComponent<PlayerFollowLightSiglenton>().player = one.gameObject;

LevelManager level = Make("LevelManager").AddComponent<LevelManager>();
level.curCheckpointPlayersOne = Make("CheckpointOne");
level.curCheckpointPlayersTwo = Make("CheckpointTwo");
level.curCheckpointPlayersOne.transform.position = new Vector3(-2, 1, 0);
level.curCheckpointPlayersTwo.transform.position = new Vector3(-2, 1, 4);
level.PlayerOne = one.gameObject;
level.PlayerTwo = two.gameObject;
level.playersOneRB = one.GetComponent<Rigidbody>();
level.playersTwoRB = two.GetComponent<Rigidbody>();
level.followingLight = light;
level.followingLightRB = light.AddComponent<Rigidbody>();
level.fadeInAndOutWhenDieAnim = Make("Fade").AddComponent<Animation>();

GameObject ground = Make("Ground", "ground");
GameObject deadLine = Make("DeadLine");
deadLine.AddComponent<DeadLine>();
SphereTrapTrigger sphereTrap = Make("SphereTrap").AddComponent<SphereTrapTrigger>();
sphereTrap.sphereTrapAnim = sphereTrap.gameObject.AddComponent<Animation>();
fallingSpikesTrigger spikes = Make("Spikes").AddComponent<fallingSpikesTrigger>();
// A single Animation component serves as both the camera shake and the falling spikes animation,
// so both fields refer to the same object.
spikes.cameraShakeAnim = spikes.fallingSpikesAnim = spikes.gameObject.AddComponent<Animation>();

PauseMenuMine pause = Make("PauseMenu").AddComponent<PauseMenuMine>();
pause.currentScene = "Level01";
pause.pauseUI = Make("PauseUI");
pause.pauseUI.SetActive(false);
pause.backgroundMusic = Make("Music").AddComponent<AudioSource>();
pause.backgroundMusic.clip = new AudioClip { name = "music" };
pause.backgroundMusic.Play();
LevelEndTrigger end = Make("LevelEnd").AddComponent<LevelEndTrigger>();
end.sceneToLoad = "MainMenu";
end.levelToUnlock = 2;
// In this first frame each behaviour on an active object gets Awake, then Start, then the updates,
// over 0.02 s of game time.
Engine.Frame();

// Touch sends OnTriggerEnter to player one with the ground's Collider, and to the ground with
// player one's.
Engine.Touch("OnTriggerEnter", one.gameObject, ground);
Input.SetAxis("Horizontal", 1);
// Run(0.5) plays ceil(0.5 / 0.02 - 0.001) = 25 frames of 0.02 s each.
Engine.Run(0.5f);
Console.WriteLine("1. player one lands and runs right: velocity " + one.playersRB.velocity);

Input.SetAxis("Horizontal", 0);
// SetButton makes GetButtonDown true only in the first of the 50 frames that Run(1) plays, while
// GetButton stays true through all of them.
Input.SetButton("Jump", true);
Engine.Run(1);
Input.SetButton("Jump", false);
// One more frame lets the scripts see the button released.
Engine.Frame();
Console.WriteLine("2. Jump held for 1 s and let go: launch velocity " + one.playersRB.velocity);

// The player is placed by hand at (6, 1, 0), two units from the light at (8, 1, 0), which is
// inside the radius of 3 set above.
one.transform.position = new Vector3(6, 1, 0);
Engine.Frame();
Console.WriteLine("3. player one walks near the light: light's destination " + follow.agent.destination);
Engine.Touch("OnTriggerEnter", one.gameObject, deadLine);
// This runs 50 frames, one second of game time, so any wait of up to about a second that the
// contact started can resume.
Engine.Run(1);
Console.WriteLine("   falls onto the DeadLine and respawns: player " + one.transform.position
    + ", light " + light.transform.position + ", gravity " + Physics.gravity);

switching.SwitchPlayer();
Console.WriteLine("4. swap button pressed: player two active " + two.gameObject.activeSelf
    + ", camera two " + switching.cam2.activeSelf + ", listener two " + switching.audioListen2.gameObject.activeSelf
    + "; player one active " + one.gameObject.activeSelf);

// The key counts as down for the next frame only, because Input.EndFrame clears it at the end of
// that frame.
Input.PressKey(KeyCode.Escape);
Engine.Frame();
Console.WriteLine("5. Escape: time scale " + Time.timeScale + ", music playing " + pause.backgroundMusic.isPlaying);
pause.Resume();
Console.WriteLine("   Resume: time scale " + Time.timeScale + ", music playing " + pause.backgroundMusic.isPlaying);

// LoadScene takes effect at the end of this frame: every object whose root was not passed to
// DontDestroyOnLoad is destroyed, and the active scene takes the new name.
Engine.Touch("OnTriggerEnter", two.gameObject, end.gameObject);
Engine.Frame();
Console.WriteLine("6. player two reaches the level end: scene " + SceneManager.GetActiveScene().name
    + ", levelReached " + PlayerPrefs.GetInt("levelReached"));

// The menu is built after the scene change, so its Awake and Start run at the next Engine.Frame.
MainMenu menu = Make("MainMenu").AddComponent<MainMenu>();
menu.levelButtons = new Button[6];
for (int i = 0; i < menu.levelButtons.Length; i++)
{
    menu.levelButtons[i] = Make("Level0" + (i + 1)).AddComponent<Button>();
}
Engine.Frame();
Console.Write("7. main menu: open level buttons");
for (int i = 0; i < menu.levelButtons.Length; i++)
{
    Console.Write(menu.levelButtons[i].interactable ? " " + (i + 1) : "");
}
Console.WriteLine();
