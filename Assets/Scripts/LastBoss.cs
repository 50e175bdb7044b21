/*
 * Runs the final boss encounter, with its health kept in the saved Progress so that damage carries
 * over between attempts, while bossHealth is the full-health reference. Two updates run on the
 * puppet. "update" keeps the boss at the character's height until the character's x reaches the
 * boss, and "update2" centers the character once, when the gap falls to 2000. Reaching the boss
 * triggers StopMainChar, which shows the food pieces that match the character's form and applies a
 * hit. The clip's askForStop and explodeForReal events then decide whether the character is
 * parked, cooked or sent on.
 */
using System;
using GAF.Core;
using UnityEngine;

public class LastBoss : Base
{
    /// <summary>
    /// Full health: the cap applied to the saved health and the denominator of every lifebar
    /// fraction.
    /// </summary>
    public static float bossHealth = 1500;
    private float floatDiff;
    private float phase;
    private bool newRecording;
    private int vY;
    public Transform charPosTransform;
    public static LastBoss instance;
    public MovieClip mc;
    private GameObject burritoGO;
    private GameObject pineappleGO;
    private GameObject polloGO;
    private GameObject burritoGO2;
    private GameObject pineappleGO2;
    private GameObject polloGO2;
    private AudioObject aud;

    private void OnInstantiate()
    {
        mc = GetComponentInChildren<MovieClip>();
        mc.Listen("askForStop", OnAskForStop);
        mc.Listen("explodeForReal", SendMainChar);
        // Each of the six children must exist under the clip, because .gameObject on a missing
        // child throws.
        burritoGO = mc.transform.FindChild("10_36").gameObject;
        polloGO = mc.transform.FindChild("11_37").gameObject;
        pineappleGO = mc.transform.FindChild("12_38").gameObject;
        burritoGO2 = mc.transform.FindChild("16_42").gameObject;
        polloGO2 = mc.transform.FindChild("17_43").gameObject;
        pineappleGO2 = mc.transform.FindChild("18_44").gameObject;
        FPI.inst.ShowLastBossLifebar();
        // A stored value above full health is clamped, so 2000 becomes 1500 and the bar never
        // shows more than full.
        SaveObject.Get<Progress>().lastBossHealth = Mathf.Min(SaveObject.Get<Progress>().lastBossHealth, bossHealth);
        // The bar gets a fraction, for example a saved health of 750 gives 750 / 1500 = 0.5.
        GameHelper.instance.UpdateLastBossHealth(SaveObject.Get<Progress>().lastBossHealth / bossHealth, true);
        UI.Get("bossName", true).GetComponent<I2.Loc.Localize>().SetTerm("op last boss title");
        instance = this;
        // The two updates sit under separate keys, so clearing one leaves the other running.
        pup.SetUpdate(update, "update");
        pup.SetUpdate(updateToCenter, "update2");
    }

    private void OnAskForStop()
    {
        // With savedByChili2 set, the character is parked on the burrito piece and the clip stops.
        // Otherwise a sizzle loop starts after a delay of 20 and the character is centered.
        if (MainChar.instance.savedByChili2)
        {
            MainChar.instance.transform.position = burritoGO.transform.position;
            mc.Stop();
        }
        else
        {
            pup.WaitToDo(() => {
                aud = AudioController.Play("BB3_SFX_Final_Boss_Cooking_loop");
            },20,"sizzle",UpdatePhase.D);
            MainChar.instance.centerBurrito(2);
        }
    }

    void updateToCenter()
    {
        if (x <= MainChar.instance.x + 2000)
        {
            // Clears its own key, so the centering call happens once.
            pup.SetUpdate(null, "update2");
            MainChar.instance.centerBurrito(2);
        }
    }

    void update()
    {
        Vector3 pos = transform.position;
        // Only y follows the character, so the x gap closes only as the character moves.
        pos.y = MainChar.instance.y;
        transform.position = pos;
        if (x <= MainChar.instance.x)
        {
            StopMainChar();
        }
    }

    private void StopMainChar()
    {
        // In each pair, pollo shows when isPollo is set, pineapple when isPineapple is set, and
        // burrito when neither is set.
        burritoGO.SetActive(!MainChar.instance.isPollo && !MainChar.instance.isPineapple);
        polloGO.SetActive(MainChar.instance.isPollo);
        pineappleGO.SetActive(MainChar.instance.isPineapple);
        burritoGO2.SetActive(!MainChar.instance.isPollo && !MainChar.instance.isPineapple);
        polloGO2.SetActive(MainChar.instance.isPollo);
        pineappleGO2.SetActive(MainChar.instance.isPineapple);
        
        enabled = false;
        // The hit scales with general speed, and the lethal flag passed on the next line reads the
        // health after this hit.
        GetHurt(GameHelper.instance.generalSpeed);
        MainChar.instance.StoppedByLastBoss(this, SaveObject.Get<Progress>().lastBossHealth <= 0);
        // Replaces "update" under the same key, so the tracking and the stop check end here.
        pup.SetUpdate(updateAfter, "update");
        GameHelper.instance.shaker.Shock(.2f, new Vector2(100, 0), 20, 0.1f);
        MainChar.instance.GetComponent<Renderer>().enabled = false;
        MainChar.instance.generalSpeed = 0;
    }

    void updateAfter()
    {
        floatDiff = Mathf.Sin(Mathf.Max(phase, 0)) * 40;

        // Phase advances 0.08 per call, and Max holds any negative phase at 0 for the sine.
        phase += .08f;

        Vector3 pos = transform.position;
        transform.position = pos;
    }

    /// <summary>
    /// Each hit removes 50 plus speed from the saved health, so speed = 10 takes 1500 down to 1440.
    /// </summary>
    public void GetHurt(float speed)
    {
        AudioController.Play("BB3_SFX_Final_Boss_Impact");
        // Health can drop below zero: 40 - (50 + 10) = -20, which goes to GetKilled.
        SaveObject.Get<Progress>().lastBossHealth -= 50 + speed;
        GameHelper.instance.UpdateLastBossHealth(SaveObject.Get<Progress>().lastBossHealth / bossHealth);
        if (SaveObject.Get<Progress>().lastBossHealth <= 0)
        {
            GetKilled();
        }
        else
        {
            // Restarts the clip from "kickback" on every hit that is not lethal.
            mc.clip.stop();
            mc.gotoAndPlay("kickback");
            mc.Play();
            GameHelper.instance.UpdateMyHealth(0);
        }
    }

    private void GetKilled()
    {
        AudioController.Play("BB3_SFX_Final_Explosion");
        // Cancels the character's pending job keyed CompileRun before the explode animation plays.
        MainChar.instance.GetComponent<Puppet>().CancelWaitToDo("CompileRun");
        mc.gotoAndPlay("explode");
        MainChar.instance.centerBurrito(2);
    }
    
    private void SendMainChar()
    {
        // Runs on explodeForReal. It puts the character back at the burrito's position, makes it
        // visible again and hides the boss lifebar after a delay of 10.
        MainChar.instance.transform.position = burritoGO.transform.position;
        MainChar.instance.onLastBoss = false;
        MainChar.instance.EndChili();
        PuppetMaster.WaitToDo(() => { UI.GetPage("bossHealth").Hide(); }, 10);
        MainChar.instance.GetComponent<Renderer>().enabled = true;
        // The character's HurtUpdate is handed to this puppet under "displayUpdate" just before
        // the puppet is pooled.
        pup.SetUpdate(MainChar.instance.HurtUpdate, "displayUpdate");
        pup.Pool();
        PuppetMaster.WaitToDo(()=>{
            MainChar.instance.OnHurt(false);
        });
    }

    internal void GetHurtByChili()
    {
        // Clears savedByChili2 after a delay of 10, so for that window askForStop still takes the
        // parking branch.
        pup.WaitToDo(() => { MainChar.instance.savedByChili2 = false; },10,null,UpdatePhase.D);
        MainChar.instance.bigExplosion();
    }
}
