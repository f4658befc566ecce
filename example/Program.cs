/*
 * Drives the plugin and one Gun from a console, printing state after each step. Adding the plugin
 * to a new GameObject, which is active by default, makes the stub call its Awake at once, and the
 * loop then prints each bundle OtherLoader recorded. The gun then goes through the sight flip, the
 * indicator steps, the grab, the hand moving forward and back, and the release.
 */
using System;
using System.Collections.Generic;
using oblatec.FN_FNC;
using UnityEngine;

/// <summary>
/// Plays the host's part: BepInEx adds the plugin to a GameObject, which runs its Awake; then the
/// engine and the player's hand work one gun.
/// </summary>
public static class Program
{
    public static void Main()
    {
        new GameObject().AddComponent<FN_FNCPlugin>();
        foreach (KeyValuePair<string, string> load in OtherLoader.OtherLoader.DirectLoads)
        {
            Console.WriteLine("registered " + load.Key + ": " + load.Value);
        }

        Gun gun = new Gun();
        Print("built", gun);
        gun.Sight.SimpleInteraction(gun.Hand);
        Print("sight flipped", gun);
        FixedUpdate(gun);
        Print("physics step", gun);
        // With Magazine null the gun has no magazine, and the indicators are checked again after
        // their next FixedUpdate.
        gun.Receiver.Magazine = null;
        FixedUpdate(gun);
        Print("magazine out, physics step", gun);
        gun.Wrap.BeginInteraction(gun.Hand);
        gun.MoveHand(0.3f, 8);
        Print("wrap grabbed, hand forward", gun);
        gun.MoveHand(0f, 8);
        Print("hand back", gun);
        gun.Wrap.EndInteraction(gun.Hand);
        // One more frame after the release runs Update with the wrap no longer held.
        gun.MoveHand(0f, 1);
        Print("let go", gun);
    }

    /// <summary>
    /// Plays the physics step for the two indicators only; MoveHand steps the wrap.
    /// </summary>
    private static void FixedUpdate(Gun gun)
    {
        gun.MagazineIndicator.FixedUpdate();
        gun.ApertureIndicator.FixedUpdate();
    }

    private static void Print(string step, Gun gun)
    {
        Console.WriteLine("{0}: large aperture {1}; shown: flip part {2}, magazine part {3}, aperture part {4}",
            step, gun.Sight.m_isLargeAperture, gun.Sight.disableOnFlip[0].activeSelf,
            gun.MagazineIndicator.targetobj.activeSelf, gun.ApertureIndicator.targetobj.activeSelf);
        Console.WriteLine("    wrap z {0:0.000} {1}; bolt z {2:0.000} {3}; sear engaged {4}; audio [{5}]",
            gun.Wrap.transform.localPosition.z, gun.Wrap.CurPos, gun.Receiver.Bolt.transform.localPosition.z,
            gun.Receiver.Bolt.CurPos, gun.Receiver.IsSeerEngaged, string.Join(", ", gun.Receiver.AudioPlayed));
    }
}
