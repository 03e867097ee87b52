// The scenes that Unity would load from its build list, made in code in their plainest form: the
// objects that each scene's scripts use, wired as the editor wires them. Build indexes are the ones
// that the scripts' own LoadLevel calls use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>Starts the game on the scene at a build index; false where there is none.</summary>
    public static bool Open(int index)
    {
        Engine.sceneLoader = Build;
        Engine.quit = false;
        return Engine.LoadLevel(index);
    }

    public static void Run(float seconds)
    {
        for (var frame = 0; frame < Math.Round(seconds / Time.deltaTime) && !Engine.quit; frame++)
            Engine.Frame();
    }

    /// <summary>Calls the scene script's public method, as the scene's buttons do, then runs one
    /// frame; false where no script has it.</summary>
    public static bool Click(string method)
    {
        var script = Engine.objects.Select(o => o.GetComponent<MonoBehaviour>())
            .FirstOrDefault(s => s?.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
        if (script == null)
            return false;
        Engine.Call(script, method);
        Engine.Frame();
        return true;
    }

    static string Build(int index)
    {
        if (index == 1)
        {
            Wire<MainMenuScript>("MainMenu", typeof(AudioSource));
            return "MainMenu";
        }
        if (index == 2)
        {
            LevelSelect();
            return "LevelSelection";
        }
        return index >= 3 && index <= 5 ? Level(index) : null;
    }

    /// <summary>The scene's script on an object of its own, with each public GameObject and Image
    /// field wired to an object named after the field, and each AudioSource to its own.</summary>
    static T Wire<T>(string name, params Type[] components) where T : MonoBehaviour
    {
        var holder = new GameObject(name, components);
        var script = holder.AddComponent<T>();
        foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.FieldType == typeof(GameObject))
                field.SetValue(script, new GameObject(field.Name));
            else if (field.FieldType == typeof(Image))
                field.SetValue(script, new GameObject(field.Name, typeof(RectTransform), typeof(Image)).GetComponent<Image>());
            else if (field.FieldType == typeof(AudioSource))
                field.SetValue(script, holder.GetComponent<AudioSource>());
        }
        return script;
    }

    /// <summary>Each mode's level buttons, locks and back button sit on that mode's panel.</summary>
    static void LevelSelect()
    {
        var menu = Wire<LevelSelection>("LevelSelection");
        foreach (var field in typeof(LevelSelection).GetFields())
        {
            var match = Regex.Match(field.Name, @"^(shiplevel|s|trainlevel|n|vehiclelevel|j)\d+$|^bck(.)$");
            if (!match.Success)
                continue;
            var mode = (match.Groups[1].Success ? match.Groups[1] : match.Groups[2]).Value[0];
            var panel = mode == 's' ? menu.shippanel : mode == 't' || mode == 'n' ? menu.trainpanel : menu.jeeppanel;
            var value = field.GetValue(menu);
            (value is Image image ? image.transform : ((GameObject)value).transform).SetParent(panel.transform);
        }
    }

    static string Level(int index)
    {
        var game = Wire<GameManagerScript>("GameManager");
        var player = game.PlayerHeli;
        player.name = "Player";
        var rotor = Place("Rotor", 0, 1, 0, typeof(Helirotate));
        rotor.GetComponent<Helirotate>().target = player.transform;
        rotor.transform.SetParent(player.transform);
        player.transform.position = new Vector3(0, 10, 0);
        game.StartHeli.transform.position = new Vector3(0, 10, -70);

        var enemy = Wire<EnemyBehaviour>("Enemy", typeof(Animation), typeof(AudioSource));
        enemy.muzzleflash.transform.SetParent(enemy.transform);
        Place("Inst", 0, 1, 1).transform.SetParent(enemy.transform);
        enemy.transform.position = new Vector3(-10, 2, 60);
        Place("Bul", 0, -10, 0);

        if (index == 3)
        {
            Place("Train", 0, 0, 60);
            enemy.transform.SetParent(Place("ENe", -10, 0, 60).transform);
            return "TrainEnvi";
        }
        if (index == 4)
        {
            for (var lane = 1; lane <= 3; lane++)
                Place("Vehicle" + lane, 3 * lane, 0, 30 * lane).tag = "Vehicles";
            var view = Place("Main Camera", 0, 20, 0, typeof(Camera));
            view.tag = "MainCamera";
            // A look-ahead of 45 x 1 x 1 units: a 20 s run shows rooms added ahead and removed behind.
            view.GetComponent<Camera>().orthographicSize = 1;
            var road = player.AddComponent<GroundController>();
            road.availableRooms = new[] { Room("Road", 10), Room("Bridge", 15) };
            road.currentRooms = new List<GameObject>();
            return "HighwayEnvi";
        }
        var path = player.AddComponent<hoMove>();
        path.enabled = false;
        path.waypoints = new[] { Place("Waypoint1", 0, 10, 30).transform, Place("Waypoint2", 20, 10, 60).transform, Place("Waypoint3", 20, 10, 100).transform };
        return "WaterEnvi";
    }

    static GameObject Place(string name, float x, float y, float z, params Type[] components)
    {
        var placed = new GameObject(name, components);
        placed.transform.position = new Vector3(x, y, z);
        return placed;
    }

    /// <summary>A room template: its "floor" child's localScale.z is the room's depth.</summary>
    static GameObject Room(string name, float depth)
    {
        var room = new GameObject(name);
        var floor = new GameObject("floor");
        floor.transform.SetParent(room.transform);
        floor.transform.localScale = new Vector3(10, 1, depth);
        return room;
    }
}
