/*
 * Runs a five-slot weapon selector on a UI screen and stores the chosen slot in the PlayerPrefs
 * key "gun". The slots are the RawImages in gun. The click handlers keep exactly one of them
 * enabled, and gunlock is an overlay shown whenever the visible slot's purchase key reads 0. Start
 * hides slots 1 to 4 and sets the first lock state. leftclick and rightclick step the visible slot
 * down or up, play a sound through FindSoundObj and write the result. Update calls changgun every
 * frame to bring the lock overlay and the stored slot back in line with the purchase keys. When
 * GRAND_LEVEL is 10 to 20, each click repeats its step a second time.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Expects gun to hold at least five RawImages, slots 0 to 4 in order, and gunlock to be assigned.
/// A shorter array throws IndexOutOfRangeException, first in Start. The selected slot is not kept
/// in a field. Every method finds it by reading which gun entry is enabled, so the images' enabled
/// flags are the state that all the methods here share.
/// </summary>
public class PlayAreaUIControl : MonoBehaviour
{
    /// <summary>
    /// Slot images indexed 0 to 4. The code below ties them to the purchase keys PISTOL, SHOTGUN,
    /// AK47, machinegun and rocket in that order. The enabled image counts as the current
    /// selection. If more than one were enabled, the lower index would win, because every check
    /// runs from low index to high and stops at the first match.
    /// </summary>
    public RawImage[] gun;
    /// <summary>
    /// Overlay drawn over the slot images. It is enabled when the visible slot's purchase key reads
    /// 0. changgun re-applies this rule every frame, and each click handler applies it right after
    /// it moves the selection.
    /// </summary>
    public RawImage gunlock;

    /// <summary>
    /// Sets up the opening screen: slots 1 to 4 are hidden, and the lock state and the "gun" key
    /// come from the pistol purchase alone, since slot 0 is the one left on display.
    /// </summary>
    private void Start()
    {
        // gun[0] is not touched here, so it shows only if it is enabled in the scene. If it is
        // not, no slot is visible and changgun finds no match and hides the lock. Neither click
        // handler can then move the selection, because every one of their branches needs a slot
        // that is already enabled.
        gun[1].enabled = false;
        gun[2].enabled = false;
        gun[3].enabled = false;
        gun[4].enabled = false;
        // PlayerPrefs.GetInt returns 0 for a key that has never been set, so a player with no
        // stored purchase record counts as not owning the pistol. Any non-zero value counts as
        // owned, not just 1.
        if (PlayerPrefs.GetInt("PISTOL_PURCHASE") == 0)
        {
            gunlock.enabled = true;
            // With slot 0 locked, 100 is written to "gun" in place of a slot index. changgun never
            // writes 100, so this value stays until a click handler or an owned slot overwrites
            // it.
            PlayerPrefs.SetInt("gun", 100);
        }
        else
        {
            gunlock.enabled = false;
            // Slot 0 is owned, so "gun" gets its index, 0. Start runs before the first Update, so
            // changgun's first pass sees the same state and writes the same value again.
            PlayerPrefs.SetInt("gun", 0);
        }
    }

    /// <summary>
    /// Runs changgun once per frame. If a purchase key changes while this screen is open, the
    /// change shows within one frame: the lock hides and "gun" switches to the slot index.
    /// </summary>
    private void Update()
    {
        changgun();
    }

    /// <summary>
    /// Re-derives the lock overlay and the stored slot from the visible slot without moving the
    /// selection. It reads the purchase keys but writes "gun" only when the slot is owned. When the
    /// slot is locked, whatever a click handler last wrote is left in place.
    /// </summary>
    private void changgun()
    {
        // Hiding the lock first gives the no-slot-visible case a defined result: lock off. Each
        // matching branch then sets the final value. UI is drawn after Update, so only that final
        // value appears in the frame.
        gunlock.enabled = false;
        // Checks run from slot 0 up and stop at the first enabled image. If two slots were enabled
        // at once, the lower index would decide the lock and the stored value.
        if (gun[0].enabled)
        {
            if (PlayerPrefs.GetInt("PISTOL_PURCHASE") == 0)
            {
                // Locked slot: the lock is shown but "gun" is left alone, so a 100 written by
                // Start or a click handler persists from frame to frame.
                gunlock.enabled = true;
            }
            else
            {
                gunlock.enabled = false;
                // Owned: writes 0 on every frame. This keeps "gun" at 0 as long as slot 0 is shown
                // and owned, even if another write lands in between.
                PlayerPrefs.SetInt("gun", 0);
            }
        }
        else if (gun[1].enabled)
        {
            // Slot 1 is gated by SHOTGUN_PURCHASE, and its owned index is 1. Because the chain is
            // else-if, this is only reached when gun[0] is off.
            if (PlayerPrefs.GetInt("SHOTGUN_PURCHASE") == 0)
            {
                gunlock.enabled = true;
            }
            else
            {
                gunlock.enabled = false;
                PlayerPrefs.SetInt("gun", 1);
            }
        }
        else if (gun[2].enabled)
        {
            // Slot 2 reads AK47_PURCHASE and stores 2 when that key is non-zero.
            if (PlayerPrefs.GetInt("AK47_PURCHASE") == 0)
            {
                gunlock.enabled = true;
            }
            else
            {
                gunlock.enabled = false;
                PlayerPrefs.SetInt("gun", 2);
            }
        }
        else if (gun[3].enabled)
        {
            // These two keys are spelled in a different case from the others (machinegun_PURCHASE,
            // rocket_PURCHASE). PlayerPrefs matches keys exactly, so each string must match
            // whatever writes the purchase record character for character. Otherwise GetInt
            // returns its default 0 and the slot stays locked.
            if (PlayerPrefs.GetInt("machinegun_PURCHASE") == 0)
            {
                gunlock.enabled = true;
            }
            else
            {
                gunlock.enabled = false;
                PlayerPrefs.SetInt("gun", 3);
            }
        }
        else if (gun[4].enabled)
        {
            // Slot 4 is the last index checked. If none of slots 0 to 4 is enabled, the method
            // ends with the lock hidden by its first line and "gun" unchanged.
            if (PlayerPrefs.GetInt("rocket_PURCHASE") == 0)
            {
                gunlock.enabled = true;
            }
            else
            {
                gunlock.enabled = false;
                // Owned rocket slot: stores 4, the highest index any method here writes besides
                // 100.
                PlayerPrefs.SetInt("gun", 4);
            }
        }
    }
    /// <summary>
    /// Looks up the scene object named ForSound by name on every call, then calls BTEffect on its
    /// BGSound component. GameObject.Find returns null when no active object has that name. In that
    /// case the next line throws NullReferenceException, which propagates into the calling click
    /// handler after its first step and before its GRAND_LEVEL step.
    /// </summary>
    public void FindSoundObj()
    {
        GameObject forSound = GameObject.Find("ForSound");
        BGSound bGSound = forSound.GetComponent<BGSound>();
        bGSound.BTEffect();
    }
    /// <summary>
    /// Moves the selection one slot up: 0 to 1, 1 to 2, 2 to 3, 3 to 4. If the new slot's purchase
    /// key reads 0, it shows the lock and writes 100. Otherwise it hides the lock and writes the
    /// new index to "gun". There is no branch for slot 4, so at the top the images stay as they
    /// are, yet the sound still plays. Being public with no parameters, it can be wired to a UI
    /// Button's OnClick.
    /// </summary>
    public void rightclick()
    {
        // The else-if chain allows at most one step in this first pass. After slot 0 turns into
        // slot 1, the gun[1] test below is not reached, even though it would now be true.
        if (gun[0].enabled==true)
        {
            // All five flags are assigned, not just the two that change. Any stray enabled slot is
            // cleared, so exactly one image is left showing.
            gun[0].enabled = false;
            gun[1].enabled = true;
            gun[2].enabled = false;
            gun[3].enabled = false;
            gun[4].enabled = false;
            // Writing 100 here as well as showing the lock matters because changgun writes nothing
            // in the locked case. Without this write, "gun" would keep the previous slot's index
            // while a locked slot is on screen.
            if (PlayerPrefs.GetInt("SHOTGUN_PURCHASE") == 0)
            {
                gunlock.enabled = true;
                PlayerPrefs.SetInt("gun", 100);
            }
            else
            {
                gunlock.enabled = false;
                PlayerPrefs.SetInt("gun", 1);
            }
        }
        else if (gun[1].enabled == true)
        {
            // The log line is only a console trace and has no effect on the images or the stored
            // value.
            Debug.Log("ak47");
            gun[0].enabled = false;
            gun[1].enabled = false;
            gun[2].enabled = true;
            gun[3].enabled = false;
            gun[4].enabled = false;
            // Lock check for the destination slot 2. With AK47_PURCHASE at 0, this ends with the
            // lock on and "gun" = 100.
            if (PlayerPrefs.GetInt("AK47_PURCHASE") == 0)
            {
                gunlock.enabled = true;
                PlayerPrefs.SetInt("gun", 100);
            }
            else
            {
                gunlock.enabled = false;
                PlayerPrefs.SetInt("gun", 2);
            }
        }
        else if (gun[2].enabled == true)
        {
            gun[0].enabled = false;
            gun[1].enabled = false;
            gun[2].enabled = false;
            gun[3].enabled = true;
            gun[4].enabled = false;
            Debug.Log("machin");
            // machinegun_PURCHASE gates slot 3, which is stored as 3 when owned.
            if (PlayerPrefs.GetInt("machinegun_PURCHASE") == 0)
            {
                gunlock.enabled = true;
                PlayerPrefs.SetInt("gun", 100);
            }
            else
            {
                gunlock.enabled = false;
                PlayerPrefs.SetInt("gun", 3);
            }
        }
        else if (gun[3].enabled == true)
        {
            // From slot 3 this is the last move up. gun[4] then stays on until leftclick takes it
            // back to 3, since no branch in this method tests gun[4].
            gun[0].enabled = false;
            gun[1].enabled = false;
            gun[2].enabled = false;
            gun[3].enabled = false;
            gun[4].enabled = true;
            // rocket_PURCHASE decides slot 4's lock. When owned, 4 is stored.
            if (PlayerPrefs.GetInt("rocket_PURCHASE") == 0)
            {
                gunlock.enabled = true;
                PlayerPrefs.SetInt("gun", 100);
            }
            else
            {
                gunlock.enabled = false;
                PlayerPrefs.SetInt("gun", 4);
            }
        }
        // GRAND_LEVEL is read after the first step. An unset key gives 0, which matches none of
        // the level blocks below, so by default only one step is taken.
        int mylev = PlayerPrefs.GetInt("GRAND_LEVEL");
        // The sound plays once per call, after the first step and before any second step. It plays
        // even when nothing moved, as when slot 4 is already showing.
        FindSoundObj();
        // Level 10: the same up-step runs again on the state the first pass left. Trace from slot
        // 0 with every key owned: the first pass shows slot 1 and writes 1. This block then sees
        // gun[1] on, shows slot 2 and writes 2, so one call moves two slots.
        if (mylev == 10)
        { 
            // The first pass has already moved the selection, so this test sees the new slot, not
            // the one that was showing when the click began. It is true here only if slot 0 was
            // showing and the first pass did not move, which cannot happen since gun[0] has a
            // first-pass branch.
            if (gun[0].enabled)
            {
                gun[0].enabled = false;
                gun[1].enabled = true;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                // With SHOTGUN_PURCHASE at 0, this branch ends with the lock on and "gun" = 100,
                // the same result as the first pass's shotgun branch.
                if (PlayerPrefs.GetInt("SHOTGUN_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 1);
                }
            }
            else if (gun[1].enabled == true)
            {
                Debug.Log("ak47");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = true;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("AK47_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 2);
                }
            }
            else if (gun[2].enabled == true)
            {
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = true;
                gun[4].enabled = false;
                Debug.Log("machin");
                if (PlayerPrefs.GetInt("machinegun_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 3);
                }
            }
            else if (gun[3].enabled == true)
            {
                // Reached when the click began on slot 2: the first pass moves to 3, and this
                // branch moves on to 4.
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = true;
                if (PlayerPrefs.GetInt("rocket_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 4);
                }
            }
        }
        // Level 11 repeats the step once more. Trace from slot 2 with machinegun_PURCHASE 0 and
        // rocket_PURCHASE 1: the first pass shows slot 3 with the lock and writes 100. This block
        // then sees gun[3], shows slot 4, hides the lock and writes 4.
        if (mylev == 11)
        {
            if (gun[0].enabled)
            {
                gun[0].enabled = false;
                gun[1].enabled = true;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("SHOTGUN_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 1);
                }
            }
            else if (gun[1].enabled == true)
            {
                Debug.Log("ak47");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = true;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("AK47_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 2);
                }
            }
            else if (gun[2].enabled == true)
            {
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = true;
                gun[4].enabled = false;
                Debug.Log("machin");
                if (PlayerPrefs.GetInt("machinegun_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 3);
                }
            }
            else if (gun[3].enabled == true)
            {
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = true;
                if (PlayerPrefs.GetInt("rocket_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 4);
                }
            }
        }
        // Level 12 trace from slot 3: the first pass shows slot 4. This block has no gun[4] test,
        // so nothing more changes and the call moves one slot, not two.
        if (mylev == 12)
        {
            if (gun[0].enabled)
            {
                gun[0].enabled = false;
                gun[1].enabled = true;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("SHOTGUN_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 1);
                }
            }
            else if (gun[1].enabled == true)
            {
                Debug.Log("ak47");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = true;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("AK47_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 2);
                }
            }
            else if (gun[2].enabled == true)
            {
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = true;
                gun[4].enabled = false;
                Debug.Log("machin");
                if (PlayerPrefs.GetInt("machinegun_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 3);
                }
            }
            else if (gun[3].enabled == true)
            {
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = true;
                if (PlayerPrefs.GetInt("rocket_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 4);
                }
            }
        }
        // Level 13 trace from slot 4: neither pass has a matching branch. The images, the lock and
        // "gun" stay as they were, and only the sound plays.
        if (mylev == 13)
        {
            if (gun[0].enabled)
            {
                gun[0].enabled = false;
                gun[1].enabled = true;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("SHOTGUN_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 1);
                }
            }
            else if (gun[1].enabled == true)
            {
                Debug.Log("ak47");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = true;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("AK47_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 2);
                }
            }
            else if (gun[2].enabled == true)
            {
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = true;
                gun[4].enabled = false;
                Debug.Log("machin");
                if (PlayerPrefs.GetInt("machinegun_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 3);
                }
            }
            else if (gun[3].enabled == true)
            {
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = true;
                if (PlayerPrefs.GetInt("rocket_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 4);
                }
            }
        }
        // Level 14: only the last write of the two passes survives. With SHOTGUN owned and AK47
        // not, starting from slot 0, the first pass writes 1. This block then shows slot 2 with
        // the lock and overwrites "gun" with 100.
        if (mylev == 14)
        {
            if (gun[0].enabled)
            {
                gun[0].enabled = false;
                gun[1].enabled = true;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("SHOTGUN_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 1);
                }
            }
            else if (gun[1].enabled == true)
            {
                Debug.Log("ak47");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = true;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("AK47_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 2);
                }
            }
            else if (gun[2].enabled == true)
            {
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = true;
                gun[4].enabled = false;
                Debug.Log("machin");
                if (PlayerPrefs.GetInt("machinegun_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 3);
                }
            }
            else if (gun[3].enabled == true)
            {
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = true;
                if (PlayerPrefs.GetInt("rocket_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 4);
                }
            }
        }
        // The level blocks are separate ifs that each test one value. A single mylev can equal
        // only one of 10 to 20, so at most one block runs, and a level of 9 or 21 runs none.
        if (mylev == 15)
        {
            if (gun[0].enabled)
            {
                gun[0].enabled = false;
                gun[1].enabled = true;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("SHOTGUN_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 1);
                }
            }
            else if (gun[1].enabled == true)
            {
                Debug.Log("ak47");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = true;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("AK47_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 2);
                }
            }
            else if (gun[2].enabled == true)
            {
                // Here the log comes before the flags are set, while the other blocks log after.
                // The order has no effect on the result.
                Debug.Log("machin");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = true;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("machinegun_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 3);
                }
            }
            else if (gun[3].enabled == true)
            {
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = true;
                if (PlayerPrefs.GetInt("rocket_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 4);
                }
            }
        }
        // Level 16 trace from slot 1 with everything owned: the first pass goes 1 to 2 and this
        // block 2 to 3, ending with "gun" = 3.
        if (mylev == 16)
        {
            if (gun[0].enabled)
            {
                gun[0].enabled = false;
                gun[1].enabled = true;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("SHOTGUN_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 1);
                }
            }
            else if (gun[1].enabled == true)
            {
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = true;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("AK47_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 2);
                }
            }
            else if (gun[2].enabled == true)
            {
                Debug.Log("machin");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = true;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("machinegun_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 3);
                }
            }
            else if (gun[3].enabled == true)
            {
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = true;
                if (PlayerPrefs.GetInt("rocket_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 4);
                }
            }
        }
        // Level 17: each level block holds its own copy of the same four branches. A change to the
        // step rules has to be made in the first pass and in every block alike, or clicks at some
        // levels will behave differently from others.
        if (mylev == 17)
        {
            if (gun[0].enabled)
            {
                gun[0].enabled = false;
                gun[1].enabled = true;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("SHOTGUN_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 1);
                }
            }
            else if (gun[1].enabled == true)
            {
                Debug.Log("ak47");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = true;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("AK47_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 2);
                }
            }
            else if (gun[2].enabled == true)
            {
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = true;
                gun[4].enabled = false;
                Debug.Log("machin");
                if (PlayerPrefs.GetInt("machinegun_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 3);
                }
            }
            else if (gun[3].enabled == true)
            {
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = true;
                if (PlayerPrefs.GetInt("rocket_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 4);
                }
            }
        }
        // Level 18 trace from slot 3 with rocket unowned: the first pass shows slot 4 with the
        // lock and writes 100. No branch here matches gun[4], so that is the end state.
        if (mylev == 18)
        {
            if (gun[0].enabled)
            {
                gun[0].enabled = false;
                gun[1].enabled = true;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("SHOTGUN_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 1);
                }
            }
            else if (gun[1].enabled == true)
            {
                Debug.Log("ak47");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = true;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("AK47_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 2);
                }
            }
            else if (gun[2].enabled == true)
            {
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = true;
                gun[4].enabled = false;
                Debug.Log("machin");
                if (PlayerPrefs.GetInt("machinegun_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 3);
                }
            }
            else if (gun[3].enabled == true)
            {
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = true;
                if (PlayerPrefs.GetInt("rocket_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 4);
                }
            }
        }
        // Level 19: rightclick never reads PISTOL_PURCHASE in any block, because slot 0 is never a
        // destination when moving up.
        if (mylev == 19)
        {
            if (gun[0].enabled)
            {
                gun[0].enabled = false;
                gun[1].enabled = true;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("SHOTGUN_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 1);
                }
            }
            else if (gun[1].enabled == true)
            {
                Debug.Log("ak47");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = true;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("AK47_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 2);
                }
            }
            else if (gun[2].enabled == true)
            {
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = true;
                gun[4].enabled = false;
                Debug.Log("machin");
                if (PlayerPrefs.GetInt("machinegun_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 3);
                }
            }
            else if (gun[3].enabled == true)
            {
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = true;
                if (PlayerPrefs.GetInt("rocket_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 4);
                }
            }
        }
        // Level 20 is the highest value with a block. A GRAND_LEVEL of 21 or more behaves like 0:
        // one step per click.
        if (mylev == 20)
        {
            if (gun[0].enabled)
            {
                gun[0].enabled = false;
                gun[1].enabled = true;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("SHOTGUN_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 1);
                }
            }
            else if (gun[1].enabled == true)
            {
                Debug.Log("ak47");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = true;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("AK47_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 2);
                }
            }
            else if (gun[2].enabled == true)
            {
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = true;
                gun[4].enabled = false;
                Debug.Log("machin");
                if (PlayerPrefs.GetInt("machinegun_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 3);
                }
            }
            else if (gun[3].enabled == true)
            {
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = true;
                if (PlayerPrefs.GetInt("rocket_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 4);
                }
            }
        }
    }
    /// <summary>
    /// Moves the selection one slot down: 1 to 0, 2 to 1, 3 to 2, 4 to 3. It uses the same lock
    /// rule and "gun" writes as rightclick, then plays the sound and, when GRAND_LEVEL is 10 to 20,
    /// steps down again. Slot 0 has no branch, so at the bottom nothing moves.
    /// </summary>
    public void leftclick()
    {
        // This test stands alone instead of heading the chain below, but it still allows only one
        // step. After it shows slot 0, the gun[2], gun[3] and gun[4] tests that follow all see
        // false.
        if (gun[1].enabled)
        {
            gun[0].enabled = true;
            gun[1].enabled = false;
            gun[2].enabled = false;
            gun[3].enabled = false;
            gun[4].enabled = false;
            // This is the only place in the first pass of leftclick that reads PISTOL_PURCHASE,
            // since within this method slot 0 is reached only from slot 1.
            if (PlayerPrefs.GetInt("PISTOL_PURCHASE") == 0)
            {
                gunlock.enabled = true;
                PlayerPrefs.SetInt("gun", 100);
            }
            else
            {
                gunlock.enabled = false;
                PlayerPrefs.SetInt("gun", 0);
            }
        }
        // Chain for slots 2 to 4. The else-ifs stop after the first move, so from slot 4 the first
        // pass ends at slot 3 rather than cascading further down.
        if (gun[2].enabled)
        {
            gun[0].enabled = false;
            gun[1].enabled = true;
            gun[2].enabled = false;
            gun[3].enabled = false;
            gun[4].enabled = false;
            if (PlayerPrefs.GetInt("SHOTGUN_PURCHASE") == 0)
            {
                gunlock.enabled = true;
                PlayerPrefs.SetInt("gun", 100);
            }
            else
            {
                gunlock.enabled = false;
                PlayerPrefs.SetInt("gun", 1);
            }
        }
        else if (gun[3].enabled == true)
        {
            Debug.Log("ak47");
            gun[0].enabled = false;
            gun[1].enabled = false;
            gun[2].enabled = true;
            gun[3].enabled = false;
            gun[4].enabled = false;
            // AK47_PURCHASE decides the lock on the destination slot 2: 100 when unowned, 2 when
            // owned.
            if (PlayerPrefs.GetInt("AK47_PURCHASE") == 0)
            {
                gunlock.enabled = true;
                PlayerPrefs.SetInt("gun", 100);
            }
            else
            {
                gunlock.enabled = false;
                PlayerPrefs.SetInt("gun", 2);
            }
        }
        else if (gun[4].enabled == true)
        {
            // This logs the same text as rightclick's branch that moves onto slot 3, so a console
            // line alone does not tell which direction a click went.
            Debug.Log("machin");
            gun[0].enabled = false;
            gun[1].enabled = false;
            gun[2].enabled = false;
            gun[3].enabled = true;
            gun[4].enabled = false;
            // Owned check for the destination slot 3: writes 3, or 100 when locked.
            if (PlayerPrefs.GetInt("machinegun_PURCHASE") == 0)
            {
                gunlock.enabled = true;
                PlayerPrefs.SetInt("gun", 100);
            }
            else
            {
                gunlock.enabled = false;
                PlayerPrefs.SetInt("gun", 3);
            }
        }
        // Read after the first step. A missing key gives 0, so the level blocks are skipped by
        // default.
        int mylev = PlayerPrefs.GetInt("GRAND_LEVEL");
        // The sound plays even when slot 0 was already showing and nothing moved.
        FindSoundObj();
        // Level 10 trace from slot 3 with everything owned: the first pass goes 3 to 2 and writes
        // 2. This block's gun[2] test then moves to 1 and writes 1.
        if (mylev == 10)
        {
            // If the click began on slot 2, the first pass left slot 1 showing. This branch then
            // takes it to 0, and every test after it sees false.
            if (gun[1].enabled)
            {
                gun[0].enabled = true;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("PISTOL_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 0);
                }
            }
            // Another separate if. gun[2] is on here only when the click began on slot 3, since
            // the first pass turned slot 3 into slot 2.
            if (gun[2].enabled)
            {
                gun[0].enabled = false;
                gun[1].enabled = true;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("SHOTGUN_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 1);
                }
            }
            else if (gun[3].enabled == true)
            {
                Debug.Log("ak47");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = true;
                gun[3].enabled = false;
                gun[4].enabled = false;
                // Destination slot 2: the lock follows AK47_PURCHASE, exactly as in the first
                // pass.
                if (PlayerPrefs.GetInt("AK47_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 2);
                }
            }
            else if (gun[4].enabled == true)
            {
                Debug.Log("machin");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = true;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("machinegun_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 3);
                }
            }
        }
        // Level 11 trace from slot 1: the first pass shows slot 0. This block has no gun[0] branch
        // and every test below is false, so the call moves one slot.
        if (mylev == 11)
        {
            if (gun[1].enabled)
            {
                gun[0].enabled = true;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("PISTOL_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 0);
                }
            }
            if (gun[2].enabled)
            {
                gun[0].enabled = false;
                gun[1].enabled = true;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("SHOTGUN_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 1);
                }
            }
            else if (gun[3].enabled == true)
            {
                Debug.Log("ak47");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = true;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("AK47_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 2);
                }
            }
            else if (gun[4].enabled == true)
            {
                Debug.Log("machin");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = true;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("machinegun_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 3);
                }
            }
        }
        // Level 12 trace from slot 4 with machinegun owned and AK47 not: the first pass goes 4 to
        // 3 and writes 3. This block goes 3 to 2, shows the lock and writes 100.
        if (mylev == 12)
        {
            if (gun[1].enabled)
            {
                gun[0].enabled = true;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("PISTOL_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 0);
                }
            }
            if (gun[2].enabled)
            {
                gun[0].enabled = false;
                gun[1].enabled = true;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("SHOTGUN_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 1);
                }
            }
            else if (gun[3].enabled == true)
            {
                Debug.Log("ak47");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = true;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("AK47_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 2);
                }
            }
            else if (gun[4].enabled == true)
            {
                Debug.Log("machin");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = true;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("machinegun_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 3);
                }
            }
        }
        // Level 13 trace from slot 0: neither pass moves. The lock state from changgun's last
        // frame stays, and only the sound plays.
        if (mylev == 13)
        {
            if (gun[1].enabled)
            {
                gun[0].enabled = true;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("PISTOL_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 0);
                }
            }
            if (gun[2].enabled)
            {
                gun[0].enabled = false;
                gun[1].enabled = true;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("SHOTGUN_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 1);
                }
            }
            else if (gun[3].enabled == true)
            {
                Debug.Log("ak47");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = true;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("AK47_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 2);
                }
            }
            else if (gun[4].enabled == true)
            {
                Debug.Log("machin");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = true;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("machinegun_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 3);
                }
            }
        }
        // Level 14 trace from slot 2 with the pistol unowned: the call ends on slot 0 with the
        // lock on and "gun" = 100, the same end state Start sets up when the pistol is unowned.
        if (mylev == 14)
        {
            if (gun[1].enabled)
            {
                gun[0].enabled = true;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("PISTOL_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 0);
                }
            }
            if (gun[2].enabled)
            {
                gun[0].enabled = false;
                gun[1].enabled = true;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("SHOTGUN_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 1);
                }
            }
            else if (gun[3].enabled == true)
            {
                Debug.Log("ak47");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = true;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("AK47_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 2);
                }
            }
            else if (gun[4].enabled == true)
            {
                Debug.Log("machin");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = true;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("machinegun_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 3);
                }
            }
        }
        // Level 15 trace from slot 3 with the shotgun owned: 3 to 2, then 2 to 1, ending with
        // "gun" = 1 and the lock hidden.
        if (mylev == 15)
        {
            if (gun[1].enabled)
            {
                gun[0].enabled = true;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("PISTOL_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 0);
                }
            }
            if (gun[2].enabled)
            {
                gun[0].enabled = false;
                gun[1].enabled = true;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("SHOTGUN_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 1);
                }
            }
            else if (gun[3].enabled == true)
            {
                Debug.Log("ak47");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = true;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("AK47_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 2);
                }
            }
            else if (gun[4].enabled == true)
            {
                Debug.Log("machin");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = true;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("machinegun_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 3);
                }
            }
        }
        // Level 16 follows the same pattern. Moving down never shows slot 4, so rocket_PURCHASE is
        // not read anywhere in leftclick.
        if (mylev == 16)
        {
            if (gun[1].enabled)
            {
                gun[0].enabled = true;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("PISTOL_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 0);
                }
            }
            if (gun[2].enabled)
            {
                gun[0].enabled = false;
                gun[1].enabled = true;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("SHOTGUN_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 1);
                }
            }
            else if (gun[3].enabled == true)
            {
                Debug.Log("ak47");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = true;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("AK47_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 2);
                }
            }
            else if (gun[4].enabled == true)
            {
                Debug.Log("machin");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = true;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("machinegun_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 3);
                }
            }
        }
        // Level 17: when the first pass moved, it assigned all five flags. So this block starts
        // from exactly one visible slot, even if several were enabled on entry.
        if (mylev == 17)
        {
            if (gun[1].enabled)
            {
                gun[0].enabled = true;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("PISTOL_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 0);
                }
            }
            if (gun[2].enabled)
            {
                gun[0].enabled = false;
                gun[1].enabled = true;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("SHOTGUN_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 1);
                }
            }
            else if (gun[3].enabled == true)
            {
                Debug.Log("ak47");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = true;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("AK47_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 2);
                }
            }
            else if (gun[4].enabled == true)
            {
                Debug.Log("machin");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = true;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("machinegun_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 3);
                }
            }
        }
        // Level 18 trace from slot 2 with everything owned: 2 to 1 writes 1, then 1 to 0 writes 0.
        // On the next frame changgun writes 0 again.
        if (mylev == 18)
        {
            if (gun[1].enabled)
            {
                gun[0].enabled = true;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("PISTOL_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 0);
                }
            }
            if (gun[2].enabled)
            {
                gun[0].enabled = false;
                gun[1].enabled = true;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("SHOTGUN_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 1);
                }
            }
            else if (gun[3].enabled == true)
            {
                Debug.Log("ak47");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = true;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("AK47_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 2);
                }
            }
            else if (gun[4].enabled == true)
            {
                Debug.Log("machin");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = true;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("machinegun_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 3);
                }
            }
        }
        // Level 19 trace from slot 4 with machinegun unowned and AK47 owned: the first pass shows
        // slot 3 locked and writes 100. This block moves to slot 2, hides the lock and writes 2.
        if (mylev == 19)
        {
            if (gun[1].enabled)
            {
                gun[0].enabled = true;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("PISTOL_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 0);
                }
            }
            if (gun[2].enabled)
            {
                gun[0].enabled = false;
                gun[1].enabled = true;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("SHOTGUN_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 1);
                }
            }
            else if (gun[3].enabled == true)
            {
                Debug.Log("ak47");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = true;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("AK47_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 2);
                }
            }
            else if (gun[4].enabled == true)
            {
                Debug.Log("machin");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = true;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("machinegun_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 3);
                }
            }
        }
        // Level 20 is the last block. From slot 4 with everything owned, the call ends at slot 2
        // with "gun" = 2, and the next frame's changgun writes the same value.
        if (mylev == 20)
        {
            if (gun[1].enabled)
            {
                gun[0].enabled = true;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("PISTOL_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 0);
                }
            }
            if (gun[2].enabled)
            {
                gun[0].enabled = false;
                gun[1].enabled = true;
                gun[2].enabled = false;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("SHOTGUN_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 1);
                }
            }
            else if (gun[3].enabled == true)
            {
                Debug.Log("ak47");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = true;
                gun[3].enabled = false;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("AK47_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 2);
                }
            }
            else if (gun[4].enabled == true)
            {
                Debug.Log("machin");
                gun[0].enabled = false;
                gun[1].enabled = false;
                gun[2].enabled = false;
                gun[3].enabled = true;
                gun[4].enabled = false;
                if (PlayerPrefs.GetInt("machinegun_PURCHASE") == 0)
                {
                    gunlock.enabled = true;
                    PlayerPrefs.SetInt("gun", 100);
                }
                else
                {
                    gunlock.enabled = false;
                    PlayerPrefs.SetInt("gun", 3);
                }
            }
        }
    }
}
