/*
 * Tests weapon switching and the firing, reloading, zoom and throwing of Keles, M4, Sniper and
 * Bomba. Silah in the base class fills public fields by name through reflection: damage 25,
 * interval 0.05 s, range 100, magazine 30 and reserve 90, plus new sound, effect and text objects.
 * Bas holds a key for the given 0.02 s steps and then releases it for one more step. Reloads
 * finish only when the animation event is sent by name.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SilahTests : OyunTesti
{
    [Fact]
    public void NumberKeysAndQSwitchWeapons()
    {
        OyunkontrolEt kontrol = Kontrol();
        kontrol.silahlar = new[]
        {
            Silah<Keles>(kontrol.benimCamera, "keles").gameObject, Silah<Sniper>(kontrol.benimCamera, "sniper").gameObject,
            Silah<M4>(kontrol.benimCamera, "M4").gameObject, Silah<Bomba>(null).gameObject,
        };
        // Only the first weapon starts active; Secili returns the index of the active one.
        foreach (GameObject silah in kontrol.silahlar.Skip(1)) silah.SetActive(false);
        Kare();
        int Secili() => Array.FindIndex(kontrol.silahlar, s => s.activeSelf);
        Animator Anim(int i) => kontrol.silahlar[i].GetComponent<Animator>();

        // A field of view of 10 and an open scope set up a zoomed view; switching weapons must
        // restore 46 and hide the scope.
        kontrol.benimCamera.fieldOfView = 10;
        kontrol.scop.SetActive(true);
        Bas(KeyCode.Alpha3);
        Assert.Equal(2, Secili());
        Assert.Equal("basla", Anim(2).state);
        Assert.Equal(46, kontrol.benimCamera.fieldOfView);
        Assert.False(kontrol.scop.activeSelf);
        Bas(KeyCode.Alpha2);
        Assert.Equal(1, Secili());
        Assert.Equal("basla", Anim(1).state);
        Bas(KeyCode.Alpha4);
        Assert.Equal(3, Secili());
        kontrol.benimCamera.fieldOfView = 10;
        Bas(KeyCode.Alpha1);
        Assert.Equal(0, Secili());
        Assert.Equal(46, kontrol.benimCamera.fieldOfView);
        // From weapon 0, Q is expected to select weapon 1 and a second Q to return to 0, with
        // exactly one weapon active at the end.
        Bas(KeyCode.Q);
        Assert.Equal(1, Secili());
        Bas(KeyCode.Q);
        Assert.Equal(0, Secili());
        Assert.Single(kontrol.silahlar, s => s.activeSelf);
    }

    [Fact]
    public void KelesFiresOncePerIntervalTakingAShellAndABulletEachShot()
    {
        OyunkontrolEt kontrol = Kontrol();
        objelerkontrol havuz = Havuz();
        Keles keles = Silah<Keles>(kontrol.benimCamera);
        Kare();

        // The 0.05 s interval is longer than two 0.02 s steps, so 25 held steps give nine shots:
        // 21 rounds left, nine shells and nine bullets queued, and no empty sound.
        Bas(KeyCode.Mouse0, 25);
        Assert.Equal(30 - 9, keles.mermisayisi);
        Assert.Equal(9, havuz.Kovans.Count);
        Assert.Equal(9, havuz.Mermis.Count);
        Assert.False(keles.mermibitis.isPlaying);
    }

    [Fact]
    public void KelesShotReactsToTheTagOfWhatItHits()
    {
        OyunkontrolEt kontrol = Kontrol();
        Havuz();
        Keles keles = Silah<Keles>(kontrol.benimCamera);
        // An interval of 0 lets every held step fire, so the step count Vur is given is also its
        // shot count.
        keles.disaridanatesEtmeSiklik = 0;
        Dusman dusman = Dusman(kontrol);
        Rigidbody sandik = Hedef<Rigidbody>("Ucurobje");
        Inek inek = Hedef<Inek>("inek");
        inek.dont = Pasif();
        Kantindusman kantin = Hedef<Kantindusman>("kantindusman");
        Kare();
        void Vur(Component hedef, int kez = 1)
        {
            // The target is moved to z 5, in the camera's line from the origin, for the shots,
            // then back to x 100 so later shots miss it.
            hedef.transform.position = new Vector3(0, 0, 5);
            Bas(KeyCode.Mouse0, kez);
            hedef.transform.position = new Vector3(100, 0, 0);
        }

        Vur(dusman);
        // One 25-damage shot takes the enemy from 100 to 75; two on the inek show its warning and
        // cost the player 5, and one on the kantindusman counts a kill.
        Assert.Equal(75, dusman.can);
        Vur(sandik);
        Assert.True(sandik.velocity.z > 0);
        Vur(inek, 2);
        Assert.True(inek.dont.activeSelf);
        Assert.Equal(95, kontrol.can);
        Vur(kantin);
        Assert.Equal(1, OyunkontrolEt.oldurulendusman);
    }

    /// <summary>Keles, M4 and Sniper, each with its reload animation and the event that refills it.</summary>
    static (dynamic silah, string anim, string olay)[] Tufekler(Camera kamera) => new (dynamic, string, string)[]
    {
        (Silah<Keles>(kamera), "degis", "Sarsordegistir"), (Silah<M4>(kamera), "degis", "Sarsordegistir"),
        (Silah<Sniper>(kamera), "degistir", "sarsordegistir"),
    };

    [Fact]
    public void EmptyMagazinePlaysTheEmptySoundAndFiresNothing()
    {
        Havuz();
        var tufekler = Tufekler(Kontrol().benimCamera);
        Kare();
        // Five steps of firing with empty magazines must play the empty sound on all three rifles
        // and leave each count at 0.
        foreach (var (silah, _, _) in tufekler) silah.mermisayisi = 0;

        Bas(KeyCode.Mouse0, 5);
        foreach (var (silah, _, _) in tufekler)
        {
            Assert.True(silah.mermibitis.isPlaying);
            Assert.Equal(0, (int)silah.mermisayisi);
        }
    }

    [Fact]
    public void RReloadsThroughTheAnimationEventWhenTheMagazineIsNotFullAndTheReserveIsNot()
    {
        var tufekler = Tufekler(Kontrol().benimCamera);
        Kare();
        // R pressed with a full magazine, and again with 20 rounds and no reserve, must leave each
        // rifle still able to fire.
        Bas(KeyCode.R);
        foreach (var (silah, _, _) in tufekler) (silah.mermisayisi, silah.toplammermi) = (20, 0);
        Bas(KeyCode.R);
        foreach (var (silah, _, _) in tufekler) Assert.True(silah.atesEdebilirmi);

        // An empty magazine with 90 in reserve starts the reload: firing is blocked, the reload
        // state plays, and the named event fills 30, leaving 60 in reserve and in the text.
        foreach (var (silah, _, _) in tufekler) (silah.mermisayisi, silah.toplammermi) = (0, 90);
        Bas(KeyCode.R);
        foreach (var (silah, anim, olay) in tufekler)
        {
            Assert.False(silah.atesEdebilirmi);
            Assert.Equal(anim, silah.GetComponent<Animator>().state);
            silah.gameObject.SendMessage(olay);
            Assert.Equal(30, (int)silah.mermisayisi);
            Assert.Equal(60, (int)silah.toplammermi);
            Assert.Equal("60", silah.sarsor_txt.text);
        }
    }

    /// <summary>
    /// Each case moves the smaller of 30 minus the magazine and the reserve: 20 and 90 give 30 and
    /// 80, 10 and 15 give 25 and 0, and 0 and 12 give 12 and 0.
    /// </summary>
    [Theory]
    [InlineData(20, 90, 30, 80)]
    [InlineData(20, 25, 30, 15)]
    [InlineData(10, 15, 25, 0)]
    [InlineData(0, 12, 12, 0)]
    public void RefillMovesReserveRoundsIntoTheMagazine(int sarsor, int yedek, int sonSarsor, int sonYedek)
    {
        foreach (var (silah, _, olay) in Tufekler(Kontrol().benimCamera))
        {
            (silah.mermisayisi, silah.toplammermi) = (sarsor, yedek);
            silah.gameObject.SendMessage(olay);
            Assert.Equal(sonSarsor, (int)silah.mermisayisi);
            Assert.Equal(sonYedek, (int)silah.toplammermi);
        }
    }

    [Fact]
    public void M4ShotDamagesAnEnemy()
    {
        OyunkontrolEt kontrol = Kontrol();
        Havuz();
        Silah<M4>(kontrol.benimCamera);
        Dusman dusman = Dusman(kontrol);
        dusman.transform.position = new Vector3(0, 0, 5);
        Kare();

        Bas(KeyCode.Mouse0);
        Assert.Equal(75, dusman.can);
    }

    [Fact]
    public void SniperShootsZoomsAndGetsReadyAfterReloading()
    {
        OyunkontrolEt kontrol = Kontrol();
        Sniper sniper = Silah<Sniper>(kontrol.benimCamera);
        // A shot spawns a copy of the shell prefab at the exit point, (1,0,0), and its Rigidbody
        // must move along +x.
        sniper.kovancikisnoktasi = Nokta(1, 0, 0);
        sniper.kovanobjesi = Engine.Prefab("kovan");
        sniper.kovanobjesi.AddComponent<Rigidbody>();
        sniper.crosshair = new GameObject("crosshair");
        sniper.scop = kontrol.scop;
        Dusman dusman = Dusman(kontrol);
        dusman.transform.position = new Vector3(0, 0, 5);
        Kare();

        Bas(KeyCode.Mouse0);
        Assert.Equal(75, dusman.can);
        GameObject kovan = GameObject.Find("kovan(Clone)");
        Assert.Equal(new Vector3(1, 0, 0), kovan.transform.position);
        Assert.True(kovan.GetComponent<Rigidbody>().velocity.x > 0);

        // The first click sets zoomyap and hides the crosshair, but the scope and a field of view
        // of 10 come only with the ZoomAc event; the second click undoes all of this and restores
        // 46.
        Bas(KeyCode.Mouse1);
        Assert.True(sniper.GetComponent<Animator>().GetBool("zoomyap"));
        Assert.False(sniper.crosshair.activeSelf);
        sniper.gameObject.SendMessage("ZoomAc");
        Assert.True(kontrol.scop.activeSelf);
        Assert.Equal(10, kontrol.benimCamera.fieldOfView);
        Bas(KeyCode.Mouse1);
        Assert.False(sniper.GetComponent<Animator>().GetBool("zoomyap"));
        Assert.False(kontrol.scop.activeSelf);
        Assert.True(sniper.crosshair.activeSelf);
        Assert.Equal(46, kontrol.benimCamera.fieldOfView);

        // The sniper's event is sarsordegistir in lower case and must make the sniper ready to
        // fire again.
        sniper.atesEdebilirmi = false;
        sniper.gameObject.SendMessage("sarsordegistir");
        Assert.True(sniper.atesEdebilirmi);
    }

    [Fact]
    public void BombaThrowsThreeBombsAlongTheCameraThenHides()
    {
        Bomba bomba = Silah<Bomba>(null);
        // The camera faces (1,0,1), so the thrown bomb's velocity must equal that unit forward
        // vector within 0.001.
        bomba.benimCamera = new GameObject("kamera") { transform = { rotation = Quaternion.LookRotation(new Vector3(1, 0, 1)) } };
        bomba.bombacks = Nokta(1, 2, 3);
        bomba.bomba = Engine.Prefab("bomba");
        bomba.bomba.AddComponent<Rigidbody>();
        bomba.bombakalamdı = Pasif();
        Kare();

        Bas(KeyCode.Mouse0);
        Assert.Equal("atis", bomba.GetComponent<Animator>().state);
        bomba.gameObject.SendMessage("Bombaat");
        GameObject atilan = GameObject.Find("bomba(Clone)");
        Assert.Equal(new Vector3(1, 2, 3), atilan.transform.position);
        Assert.True(Yakin(bomba.benimCamera.transform.forward, atilan.GetComponent<Rigidbody>().velocity));
        // The weapon stays active after the second throw; the third hides it and shows
        // bombakalamdı.
        bomba.gameObject.SendMessage("Bombaat");
        Kare();
        Assert.True(bomba.gameObject.activeSelf);
        bomba.gameObject.SendMessage("Bombaat");
        Kare();
        Assert.False(bomba.gameObject.activeSelf);
        Assert.True(bomba.bombakalamdı.activeSelf);
    }

    [Fact]
    public void BombExplodesOnTheGroundAndIsGoneAfterFiveSeconds()
    {
        OyunkontrolEt kontrol = Kontrol();
        patlama bomba = Yeni<patlama>();
        bomba.patlamaefekct = Yeni<ParticleSystem>();
        bomba.patlsmssses = Yeni<AudioSource>();
        // The bomb at x 20 reaches the Dusman 3 away and the Ucurobje body 4 away, but not the one
        // 20 away, and is itself destroyed between 4.9 and 5.1 s.
        bomba.transform.position = new Vector3(20, 0, 0);
        Dusman dusman = Dusman(kontrol);
        dusman.gameObject.AddComponent<Rigidbody>();
        dusman.transform.position = new Vector3(23, 0, 0);
        Rigidbody yakin = Hedef<Rigidbody>("Ucurobje");
        yakin.transform.position = new Vector3(20, 0, 4);
        Rigidbody uzak = Hedef<Rigidbody>("Ucurobje");
        uzak.transform.position = new Vector3(40, 0, 0);
        Kare();

        bomba.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("zemin") { tag = "zzemin" }));
        Assert.True(bomba.patlsmssses.isPlaying);
        Assert.True(bomba.patlamaefekct.isPlaying);
        Assert.Contains("olmek", dusman.GetComponent<Animator>().triggers);
        Assert.True(yakin.velocity.z > 0);
        Assert.Equal(Vector3.zero, uzak.velocity);
        Bekle(4.9f);
        Assert.True(bomba);
        Bekle(0.2f);
        Assert.False(bomba);
    }
}
