/*
 * Checks the helper scripts: tag searches along the hierarchy, a ground click that calls a named
 * method on a receiver, per-frame motion scripts, and a skybox picked from a dropdown.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class KitTests : EngineTest
{
    [Fact]
    public void HelpersFindADirectChildByTagAndTheNearestTaggedParent()
    {
        GameObject top = Make("Finish");
        GameObject middle = Make("Finish");
        GameObject child = Make("Respawn");
        child.name = "Arm";
        middle.transform.parent = top.transform;
        child.transform.parent = middle.transform;

        // FindChildWithTag looks only one level down, so top's grandchild is not found.
        Assert.Same(child, SC_Helper.FindChildWithTag(middle, "Respawn"));
        Assert.Null(SC_Helper.FindChildWithTag(top, "Respawn"));
        // The search starts above the object given and returns the nearest match; top is tagged
        // Finish but has no parent, so it gives null.
        Assert.Same(middle, SC_Helper.FindParentWithTag(child, "Finish"));
        Assert.Null(SC_Helper.FindParentWithTag(top, "Finish"));
    }

    [Fact]
    public void AClickOnTheGroundSendsTheCallbackAndAClickOffItSendsNothing()
    {
        Make("Ground").AddComponent<MeshCollider>();
        GameObject cam = Make("MainCamera", new Vector3(0, 10, 0));
        cam.AddComponent<Camera>();
        // Euler(90, 0, 0) turns forward from +z to -y, so from 10 units up the camera looks down
        // at the ground.
        cam.transform.rotation = Quaternion.Euler(90, 0, 0);
        SC_OnClickGround click = Add<SC_OnClickGround>();
        MainMenu receiver = Add<MainMenu>();
        receiver.levelButtons = new Button[0];
        click.callbackReceiver = receiver.gameObject;
        click.callbackName = "Level02";
        Engine.Frame();

        // Looking level along +z, the click ray misses the ground, so no callback arrives and the
        // scene name stays empty.
        cam.transform.rotation = Quaternion.identity;
        Input.Click(new Vector3(3, 4, 0));
        Engine.Frame();
        Assert.Equal("", SceneManager.GetActiveScene().name);
        cam.transform.rotation = Quaternion.Euler(90, 0, 0);
        Input.Click(new Vector3(3, 4, 0));
        Engine.Frame();
        // Looking down, the same click hits the ground, and the callback name Level02 makes the
        // menu load that scene.
        Assert.Equal("Level02", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ProjectileBillboardRotationTranslationAndRandomDirectionFollowTheirFields()
    {
        Make("MainCamera", new Vector3(3, 0, 4)).AddComponent<Camera>();
        SC_Billboard billboard = Add<SC_Billboard>();
        SC_Projectile projectile = Add<SC_Projectile>();
        projectile.transform.rotation = Quaternion.Euler(0, 90, 0);
        SC_Rotation rotation = Add<SC_Rotation>();
        rotation.speed = new Vector3(0, 9, 0);
        SC_Rotation still = Add<SC_Rotation>();
        still.isRotating = false;
        SC_Translate translate = Add<SC_Translate>();
        translate.rotation = Vector3.up;
        SC_RandomDirection spin = Add<SC_RandomDirection>();
        SC_RandomDirection turn = Add<SC_RandomDirection>();
        turn.rotation = Vector3.up;
        Engine.Run(0.5f);
        Assert.Equal(Vector3.zero, projectile.transform.position);

        projectile.FireProjectile(billboard.transform);
        Engine.Run(1);
        // The billboard at the origin faces the camera at (3, 0, 4): that direction over its
        // length 5 is (0.6, 0, 0.8).
        Assert.Equal(0.6f, billboard.transform.forward.x, 3);
        Assert.Equal(0.8f, billboard.transform.forward.z, 3);
        // Turned 90° about Y, the projectile's forward is +x; it stays put until fired, then
        // travels 5 units in the next second.
        Assert.Equal(5, projectile.transform.position.x, 3);
        // The expected angle is 9° for each of 75 frames, the 1.5 s run so far.
        Assert.Equal(Math.Sin(75 * 9 * Math.PI / 180), rotation.transform.forward.x, 3);
        Assert.Equal(Vector3.forward, still.transform.forward);
        Assert.Equal(0, Vector3.Distance(translate.transform.forward * 45, translate.transform.position), 2);
        Assert.Equal(1, spin.transform.forward.z, 4);
        Assert.Equal(0, turn.transform.forward.y, 4);
    }

    [Fact]
    public void SkyboxChangerTakesTheSkyboxAtTheDropdownsValue()
    {
        SkyboxChanger changer = Add<SkyboxChanger>();
        Dropdown dropdown = changer.gameObject.AddComponent<Dropdown>();
        changer.Skyboxes = new[] { new Material(), new Material(), new Material() };
        Engine.Frame();
        dropdown.value = 2;
        changer.ChangeSkybox();
        Assert.Same(changer.Skyboxes[2], RenderSettings.skybox);
    }
}
