/*
 * Boots the game and checks the effects of MainScript calls: a container-destroy shake and its
 * vibration, a resource ejected near the player and later reused, language, font and zone lookups,
 * the player's nav node, a pirate's slam visuals, filling SaveData, and clearing the continue
 * save. Each test starts with Game.Boot, and Game.Run advances the game between checks.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class CallTests
{
    [Fact]
    public void AShakeMovesTheCameraForItsDurationWithVibration()
    {
        MainScript main = Game.Boot();
        Transform camera = main.CameraController.IsoCamera.transform;
        Game.Run("");
        Vector3 rest = camera.localPosition;

        main.ContainerDestroyShake();
        // This is checked before any frame runs, so the 255 must come from the
        // ContainerDestroyShake call itself.
        Assert.Equal(255, main.Controller._vibrationBigMotor);
        Game.Run("");
        // Assert.Equal and Assert.NotEqual use Vector3's exact Equals, not its 1e-5 tolerant ==,
        // so any offset counts here and the last check needs an exact return to rest.
        Assert.NotEqual(rest, camera.localPosition);
        // The offset may reach 1.8 times the intensity; an intensity of 0.5, for example, allows
        // up to 0.9.
        Assert.InRange(Vector3.Distance(rest, camera.localPosition), 0f, main.ScreenShakeSettings.ContainerDestroyIntensity * 1.8f);

        // The count is the duration times 60, plus 2; for example, a 0.5 second shake gives 30 + 2
        // = 32.
        Game.Run("", (int)(main.ScreenShakeSettings.ContainerDestroyDuration * 60f) + 2);
        Assert.Equal(rest, camera.localPosition);
    }

    [Fact]
    public void AnEjectedResourceIsPushedAwayFromThePlayer()
    {
        MainScript main = Game.Boot();
        // The point is 2 units along +x from the player, so a push away from the player carries
        // the resource beyond it in x.
        Vector3 point = main.PlayerObject.transform.position + new Vector3(2f, 0f, 0f);
        main.EjectResource(eResource.Gem, point);
        SimpleResource resource = Object.FindObjectOfType<SimpleResource>();
        Assert.Equal(eResource.Gem, resource.ResourceType);

        Game.Run("", 10);
        Assert.True(resource.transform.position.x > point.x);
        Assert.True(resource.transform.position.y > point.y);

        // FindObjectOfType skips inactive GameObjects, so getting this same object back after the
        // coin is ejected means that ejection reactivated and reused it.
        resource.gameObject.SetActive(false);
        main.EjectResource(eResource.Coin, point);
        Assert.Same(resource, Object.FindObjectOfType<SimpleResource>());
    }

    [Fact]
    public void LanguageZoneAndColourLookups()
    {
        MainScript main = Game.Boot();
        Assert.Equal(main.ColorXPMedium, main.XPSizeToColor(eXPSize.Medium));
        Assert.Equal(main.FontEuro, main.Font);
        main.Language = eLanguage.RU_RU;
        Assert.Equal(main.FontRussian, main.Font);
        Assert.Equal(main.FontAtlasRussian, main.FontAtlas);
        Assert.Equal(0.75f, main.GetHackScale());

        Assert.Equal(0, main.GetBiomeIdleAnim());
        main.JourneyData.Zone = eZone.Snow;
        Assert.Equal(AnimatorStateIds.IceIdleId, main.GetBiomeIdleAnim());
        main.JourneyData.Zone = eZone.Desert;
        Assert.Contains(main.GetBiomeIdleAnim(), new[] { AnimatorStateIds.DesertIdle1Id, AnimatorStateIds.DesertIdle2Id });
    }

    [Fact]
    public void ThePlayersNodeIsTheNearestNodeInARoom()
    {
        MainScript main = Game.Boot();
        // The player is placed 1 unit off the centre room in x and z, so it should still resolve
        // to a node of the room keyed by Vector2.zero.
        main.PlayerObject.transform.position = main.MapGenerator.Map[Vector2.zero].transform.position + new Vector3(1f, 0f, 1f);
        NavNode node = main.GetPlayerNode();
        Assert.Same(main.MapGenerator.Map[Vector2.zero].GetComponent<HexMetadata>(), node.Hex);
    }

    [Fact]
    public void PirateSlamShowsFadesAndHides()
    {
        Game.Boot();
        GameObject prefab = Scene.Prefab("Pirate", typeof(PirateSettings));
        PirateSettings settings = prefab.GetComponent<PirateSettings>();
        foreach (string part in new[] { "Projector", "Sword", "Spin", "Slam" })
        {
            GameObject child = new GameObject(part);
            child.transform.parent = prefab.transform;
        }
        settings.Projector = prefab.transform.GetChild(0).gameObject.AddComponent<Projector>();
        settings.PirateSword = prefab.transform.GetChild(1).gameObject;
        settings.PirateSpin = prefab.transform.GetChild(2).gameObject;
        settings.PirateSpinRenderer = settings.PirateSpin.AddComponent<MeshRenderer>();
        settings.SlamCylinder = prefab.transform.GetChild(3).gameObject;
        settings.SlamMesh = settings.SlamCylinder.AddComponent<MeshRenderer>();
        settings.SkinnedMeshRenderer = prefab.AddComponent<SkinnedMeshRenderer>();
        settings.MeshRatio = 2f;

        PirateSettings pirate = Game.Spawn<PirateSettings>(prefab, Vector3.zero);
        Assert.False(pirate.Projector.gameObject.activeSelf || pirate.PirateSword.activeSelf || pirate.SlamCylinder.activeSelf);

        pirate.SlamOn(new Vector3(1f, 0f, 1f), 3f);
        Assert.True(pirate.SlamCylinder.activeSelf);
        // The expected 6 on each axis is the 3 passed to SlamOn times the MeshRatio of 2.
        Assert.Equal(new Vector3(6f, 6f, 6f), pirate.SlamCylinder.transform.localScale);
        // Reading material makes the renderer's own copy on first use and returns that same copy
        // afterwards, so both alpha checks read one Material.
        Assert.Equal(1f, pirate.SlamMesh.material.GetColor(PirateSettings._idTintColor).a);
        pirate.SlamAlpha(0.25f);
        Assert.Equal(0.25f, pirate.SlamMesh.material.GetColor(PirateSettings._idTintColor).a);
        pirate.SlamOff();
        Assert.False(pirate.SlamCylinder.activeSelf);
    }

    [Fact]
    public void SaveFillsThePlayersAndTheIslandsData()
    {
        MainScript main = Game.Boot();
        CrewTests.Hire(main, eCrewType.Detective_v2);
        SaveData data = new SaveData();
        main.Save(data);

        Assert.Equal(new[] { eCrewType.Detective_v2 }, data.Player.Crew);
        Assert.Equal(main.PlayerObject.transform.position, data.Player.Position);
        Assert.Equal(main.MapGenerator.Map.Count, data.Island.RoomList.Length);
        Assert.Contains(data.Island.RoomList, r => r.AxialX == 0 && r.AxialY == 0 && r.Name == main.MapGenerator.Map[Vector2.zero].name);
        Assert.Equal(new Vector2(-1, 1), data.Island.BoatPerimPos);
    }

    [Fact]
    public void ClearContinueDataRemovesTheSave()
    {
        string dir = Game.NewDataFolder();
        // The save is written before Game.Boot, so the game starts with a continue file in the
        // folder from Game.NewDataFolder, and ClearContinueData has a real file to delete.
        File.WriteAllText(Path.Combine(dir, "continue.sav"), "Zone: Swamp\nPosition: 2\n");
        MainScript main = Game.Boot(eStartUp.Full, keepFolder: true);
        main.ClearContinueData();
        Assert.False(File.Exists(Path.Combine(dir, "continue.sav")));
        Assert.Null(main.ContinueData);
    }
}
