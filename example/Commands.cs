/*
 * Turns one typed command into the matching player action and answers with a one-line description
 * of the scene. Run splits the line and dispatches on the first word. Most words raise a static
 * game event, as a level or the shop would. The word wait instead advances the engine's frame
 * loop, and click or hit send a message to an active object found by name. Unreadable input is
 * answered with Help instead of the state.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Cameras;

/// <summary>
/// The player's commands: play time, tap a button, collide with an object, or raise the game event that a
/// level's or the shop's own parts would raise. Each answers with what the screen shows.
/// </summary>
public static class Commands
{
    public const string Help = "commands: wait S, click NAME [METHOD], hit NAME, objective, timeout, pause, resume, buy TYPE, cash N, levelup N, quit";

    public static string Run(string line)
    {
        // Only spaces separate words, and repeated spaces give no empty words; a blank line
        // matches the empty case and just reports the state.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.Length == 0 ? "" : words[0])
            {
                case "": break;
                // Runs frames of Engine.Step until the seconds are covered: wait 1 runs 8 frames,
                // wait 0.1 still runs one, and wait 0 runs none. Invariant culture makes 0.5 parse
                // the same under any locale.
                case "wait": Engine.Play(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                case "click":
                case "hit":
                    GameObject target = GameObject.Find(words[1]);
                    if (target == null)
                        return "no active object named " + words[1];
                    UIButton button = target.GetComponent<UIButton>();
                    // hit ignores a disabled button and sends a Collision as the message value.
                    // click refuses a disabled UIButton; otherwise it sends the third word, or
                    // OnClick, to every script on the object that has such a method.
                    if (words[0] == "hit")
                        target.SendMessage("OnCollisionEnter", new Collision());
                    else if (button != null && !button.isEnabled)
                        return words[1] + " is disabled";
                    else
                        target.SendMessage(words.Length > 2 ? words[2] : "OnClick");
                    break;
                case "objective": GameEvents.OnObjectiveCompleted?.Invoke(); break;
                case "timeout": GameEvents.OnTimerOver?.Invoke(); break;
                case "pause": GameEvents.OnPause?.Invoke(); break;
                case "resume": GameEvents.OnResume?.Invoke(); break;
                case "buy":
                    // The shop's purchase records the vehicle as owned, then tells the game.
                    MissionType type = (MissionType)Enum.Parse(typeof(MissionType), words[1], true);
                    // Enum.Parse ignores case, so buy loader stores VehicleLOADER = 1; an unknown
                    // name throws ArgumentException, which is caught below.
                    PlayerPrefs.SetInt("Vehicle" + type, 1);
                    GameEvents.OnVehicleBought?.Invoke(type);
                    break;
                case "cash": GameEvents.OnCashBalanceChanged?.Invoke(int.Parse(words[1])); break;
                case "levelup": UserLevelEvents.OnLevelUp?.Invoke(int.Parse(words[1])); break;
                default: return "unknown command \"" + line.Trim() + "\"; " + Help;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is OverflowException || e is ArgumentException)
        {
            // A missing argument, a non-number, a too-large number or an unknown vehicle name
            // lands here; other exceptions pass on to the caller.
            return "cannot read \"" + line + "\"; " + Help;
        }
        return State();
    }

    /// <summary>One line of what the screen shows.</summary>
    public static string State()
    {
        string state = "[" + Engine.Scene + "]";
        if (Engine.Scene == "Menu")
        {
            InventoryController wallet = Find<InventoryController>("Wallet");
            // Copies made from prefabs carry the (Clone) suffix, and the mission is reported as 0
            // while no copy exists.
            MissionButton mission = Find<MissionButton>("Mission(Clone)");
            GameObject vehicle = Find<BuyEquipmentController>("Shop").Vehicles.First(v => v.activeSelf);
            // Ownership follows the layout that Scenes.Vehicle builds: child 0 is Offer and its
            // child 0 is the Price label, so a hidden price means owned.
            bool owned = !vehicle.transform.GetChild(0).GetChild(0).gameObject.activeSelf;
            ContractCompletedPanel panel = Find<ContractCompletedPanel>("ContractPanel(Clone)");
            state += " coins " + wallet.Coins + ", cash " + wallet.Cash + ", mission " + (mission != null ? mission.LevelNumber : 0)
                + ", shop " + vehicle.name + (owned ? " (owned)" : " (for sale)")
                + ", reward video button " + (Find<UIButton>("RewardVideo").isEnabled ? "on" : "off");
            if (panel != null)
                state += ", contract completed: " + panel.ScoreLabel.text;
        }
        else if (Engine.Scene == "Level1")
        {
            GameController game = Find<GameController>("GameController");
            Transform target = game.Cameras.GetComponent<FreeLookCam>().Target;
            state += " time " + game.TimeLabel + ", camera on " + (target != null ? target.gameObject.name : "nothing");
            if (game._dto != null && game._dto.LevelWon)
                state += ", won with score " + game._dto.Score;
        }
        return state;
    }

    static T Find<T>(string name) where T : Component
    {
        GameObject found = GameObject.Find(name);
        return found != null ? found.GetComponent<T>() : null;
    }
}
