// The Unity player's part: builds the scene, runs frames, takes commands from standard input.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// Set by Build and read by Main, so each printed screen lists only what sits under the canvas.
    /// </summary>
    static Transform canvas;

    /// <summary>
    /// The parent is set before SetActive, so an object made under an inactive parent stays
    /// dormant. A null parent makes it a root.
    /// </summary>
    static GameObject Make(string name, Transform parent, bool active = true)
    {
        var obj = new GameObject(name);
        obj.transform.SetParent(parent);
        obj.SetActive(active);
        return obj;
    }

    /// <summary>
    /// Creates a child object with the given name and attaches a single component of type T to it.
    /// </summary>
    static T Add<T>(string name, Transform parent) where T : Component, new() => Make(name, parent).AddComponent<T>();

    /// <summary>
    /// Puts a button named "Close" plus the popup's name inside the popup. For example, popup
    /// "Phone" gets "ClosePhone", which the command "click ClosePhone" targets.
    /// </summary>
    static GameObject Close(GameObject popup)
    {
        Add<Button>("Close" + popup.name, popup.transform).gameObject.AddComponent<CloseButton>();
        return popup;
    }

    /// <summary>Builds the scene under one root, inactive until it is wired.</summary>
    public static GameObject Build()
    {
        // Awake runs only when the root is switched on, so every field assigned below (MoneyText,
        // Message, Mission) is in place before any behaviour wakes.
        var root = Make("Scene", null, false).transform;
        Add<AndroidTool>("AndroidTool", root);
        var ui = Add<UIManager>("UIManager", root);
        Add<Init>("Init", root);
        // Do's "walk" command finds the player by this tag.
        Add<Collider>("Player_FPSController", root).gameObject.tag = "Player";
        canvas = Make("Canvas", root).transform;
        ui.MoneyText = Add<Text>("Money", canvas);
        ui.MoneyText.text = "0";
        Add<Button>("AddMoney", canvas).gameObject.AddComponent<AddMoneyButton>();
        var mission = Add<Button>("Mission", canvas).gameObject;
        mission.AddComponent<Mission>();
        var missionPanel = Make("MissionPanel", mission.transform, false);
        Add<Text>("MissionText", missionPanel.transform);
        Close(missionPanel);
        Close(Make("MissionDone", mission.transform, false));
        var gift = Add<GiftTimer>("Gift", Make("GiftPanel", canvas).transform);
        gift.gameObject.AddComponent<Text>().text = "领取";
        Add<Button>("GetGift", gift.transform).onClick.AddListener(gift.GetGift);
        gift.Message = Close(Make("GiftMessage", canvas, false));
        var phone = Close(Make("Phone", canvas, false));
        phone.AddComponent<DisabledMission>().Mission = missionPanel;
        phone.AddComponent<OnEnableAd>();
        var more = Add<MoreButton>("More", canvas);
        Add<Button>("MoreGame", more.transform).onClick.AddListener(more.ClickMoreGameButton);
        Add<Button>("KeFu", more.transform).onClick.AddListener(more.ClickKeFuButton);
        Add<Button>("YinSi", more.transform).onClick.AddListener(more.ClickYinSiButton);
        // Targets are placed at z = 10 * (i + 1): Target0 at 10, Target8 at 90, and no Target2.
        for (int i = 0; i < 9; i++)
        {
            if (i == 2) continue; // mission 2 finishes by itself
            var target = Add<MissionTarget>("Target" + i, root);
            target.transform.position.z = 10 * (i + 1);
            target.MissionObject = mission;
            target.TargetIndex = i;
        }
        // Cash1 and Cash2 are made directly under the root, so they never appear in a printed
        // screen.
        Add<MoneyTrigger>("Cash1", root).transform.position.x = 10;
        Add<MoneyTrigger>("Cash2", root).transform.position.x = 20;
        return root.gameObject;
    }

    public static void Main()
    {
        Build().SetActive(true);
        // Starting with "wait 0" prints the first screen before any input. "wait 0" runs no frames
        // of its own, then one frame follows. The loop ends when ReadLine gives null at end of
        // input.
        for (string line = "wait 0"; line != null; line = Console.ReadLine())
        {
            // A rejected command runs no frame and prints no screen, so the screens count only the
            // commands that succeeded.
            if (!Do(line.Split(' ')))
            {
                Console.WriteLine("Cannot do: " + line);
                continue;
            }
            PlayerLoop.Run(0.1f);
            Console.WriteLine(string.Join(" | ", Screen(canvas)));
        }
    }

    static bool Do(string[] words)
    {
        // Every command is exactly two words; for example "click Mission" splits into "click" and
        // "Mission".
        if (words.Length != 2) return false;
        // The search by name also finds inactive objects and takes the first match. Only "click"
        // further needs the object to be active.
        var obj = GameObject.All.Find(o => o.name == words[1]);
        var button = obj?.activeInHierarchy == true ? obj.GetComponent<Button>() : null;
        // Negative or non-numeric durations fall through to the final else and are rejected.
        if (words[0] == "wait" && float.TryParse(words[1], out float seconds) && seconds >= 0)
            PlayerLoop.Run(seconds);
        else if (words[0] == "click" && button != null)
            button.onClick.Invoke();
        else if ((words[0] == "show" || words[0] == "hide") && obj != null)
            obj.SetActive(words[0] == "show");
        else if (words[0] == "walk" && obj != null)
        {
            // Moves the player onto the object, then hands the player's collider to every
            // behaviour on that object as if it had entered its trigger.
            var player = GameObject.All.Find(o => o.tag == "Player");
            player.transform.position = obj.transform.position;
            obj.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        }
        else
            return false;
        return true;
    }

    /// <summary>
    /// Walks depth-first in child order and skips inactive subtrees. An object with a Text shows as
    /// name=text, for example "Money=0".
    /// </summary>
    static IEnumerable<string> Screen(Transform parent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            var child = parent.GetChild(i).gameObject;
            if (!child.activeInHierarchy) continue;
            var text = child.GetComponent<Text>();
            yield return child.name + (text == null ? "" : "=" + text.text);
            foreach (var name in Screen(child.transform)) yield return name;
        }
    }
}
