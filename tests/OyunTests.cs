/*
 * Tests the game controller's waves, kill count, health, pause and restart, and how Dusman,
 * Kantindusman, Inek and Carpma react to hits and touches. Kontrol gives 100 health and sets
 * baslangicdusman to -1, so no waves spawn unless a test raises it. The static oldurulendusman is
 * shared across tests and zeroed by the base constructor.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using Xunit;

public class OyunTests : OyunTesti
{
    [Fact]
    public void WavesSpawnAnEnemyEveryTwoSecondsAimedAtThePlayer()
    {
        OyunkontrolEt kontrol = Kontrol();
        kontrol.baslangicdusman = 2;
        GameObject prefab = Engine.Prefab("dusman");
        prefab.AddComponent<Dusman>();
        prefab.AddComponent<NavMeshAgent>();
        kontrol.dusmanlar = new[] { prefab };
        kontrol.dogusnoktasi = new[] { Nokta(10, 0, 0), Nokta(0, 0, 10) };
        Dusman[] Dusmanlar() => Object.FindObjectsOfType<Dusman>();

        // Bekle(1.9f) runs 95 steps with no enemy; stepping on until one appears must land at
        // Time.time 2.0, and one more step points its agent at the player.
        Bekle(1.9f);
        Assert.Empty(Dusmanlar());
        while (Dusmanlar().Length == 0) Kare();
        Assert.Equal(2f, Time.time, 1);
        Dusman ilk = Dusmanlar()[0];
        Assert.Contains(kontrol.dogusnoktasi, n => n.transform.position.Equals(ilk.transform.position));
        Kare();
        Assert.Equal(kontrol.karakter.transform.position, ilk.GetComponent<NavMeshAgent>().destination);

        // While paused for 5 s no enemy is added; after resuming, 10 s add two more, for three in
        // all.
        kontrol.Oyunudurdur();
        Bekle(5);
        Assert.Single(Dusmanlar());
        kontrol.OyunuBaslat();
        Bekle(10);
        Assert.Equal(3, Dusmanlar().Length);
    }

    [Fact]
    public void KillCountIsShownAndFiftyKillsLoadTheEndScene()
    {
        int sonlar = 0;
        SceneManager.Register(2, "Son", () => sonlar++);
        OyunkontrolEt kontrol = Kontrol();
        Kare();
        // At 49 the count shows as text but the end scene stays unloaded; at 50 "Son" loads
        // exactly once, counted by its factory.
        OyunkontrolEt.oldurulendusman = 49;
        Bekle(0.2f);
        Assert.Equal("49", kontrol.Oldurulendusmantxt.text);
        Assert.NotEqual("Son", SceneManager.GetActiveScene().name);

        OyunkontrolEt.oldurulendusman = 50;
        Bekle(0.2f);
        Assert.Equal("Son", SceneManager.GetActiveScene().name);
        Assert.Equal(1, sonlar);
    }

    [Fact]
    public void HealthFallsToGameOverAndRisesUpToAHundred()
    {
        OyunkontrolEt kontrol = Kontrol();
        // 100 minus 30 gives 70; each canarttir adds 20, giving 90 and then 100 instead of 110.
        kontrol.canazalt(30);
        Assert.Equal("70", kontrol.Cantxt.text);
        kontrol.canarttir();
        Assert.Equal("90", kontrol.Cantxt.text);
        kontrol.canarttir();
        Assert.Equal("100", kontrol.Cantxt.text);
        Assert.False(kontrol.GAMEOVERCANVAS.activeSelf);

        kontrol.canazalt(100);
        Assert.True(kontrol.GAMEOVERCANVAS.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void TabPausesAndTheButtonsResumeRestartAndQuit()
    {
        // Building the controller in the scene factory lets bastanbasla reload the scene and lets
        // a fresh controller be found afterwards.
        SceneManager.Register(1, "Oyun", () => Kontrol());
        SceneManager.LoadScene("Oyun");
        Kare();
        var kontrol = (OyunkontrolEt)Object.FindObjectOfType(typeof(OyunkontrolEt));

        Bas(KeyCode.Tab);
        Assert.True(kontrol.durdurma.activeSelf);
        Assert.Equal(0, Time.timeScale);
        kontrol.OyunuBaslat();
        Assert.False(kontrol.durdurma.activeSelf);
        Assert.Equal(1, Time.timeScale);

        kontrol.Oyunudurdur();
        OyunkontrolEt.oldurulendusman = 3;
        // Restart must destroy the old controller, set timeScale to 1 and, one step later, zero
        // the kill count that was set to 3.
        kontrol.bastanbasla();
        Kare();
        Assert.False(kontrol);
        kontrol = (OyunkontrolEt)Object.FindObjectOfType(typeof(OyunkontrolEt));
        Assert.NotNull(kontrol);
        Assert.Equal(1, Time.timeScale);
        Kare();
        Assert.Equal(0, OyunkontrolEt.oldurulendusman);
        kontrol.Cikisyap();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void DusmanChasesThePlayerOnlyWithinFifty()
    {
        OyunkontrolEt kontrol = Kontrol();
        // The player is at z 1, so the near Dusman is 49 away and the far one 51; only the near
        // one gets a path.
        kontrol.karakter.transform.position = new Vector3(0, 0, 1);
        Dusman yakin = Dusman(kontrol);
        yakin.transform.position = new Vector3(0, 0, 50);
        Dusman uzak = Dusman(kontrol);
        uzak.transform.position = new Vector3(0, 0, 52);
        Kare();

        Assert.True(yakin.GetComponent<NavMeshAgent>().hasPath);
        Assert.Equal(new Vector3(0, 0, 1), yakin.GetComponent<NavMeshAgent>().destination);
        Assert.False(uzak.GetComponent<NavMeshAgent>().hasPath);
    }

    [Fact]
    public void OnlyThePlayersTouchCostsDarbe()
    {
        OyunkontrolEt kontrol = Kontrol();
        Dusman dusman = Dusman(kontrol);
        Kare();

        // An unrelated collider costs nothing; the player's collider costs darbe, 10, and puts the
        // animator in "Boxing".
        dusman.gameObject.SendMessage("OnTriggerEnter", Yeni<Collider>());
        Assert.Equal(100, kontrol.can);
        dusman.gameObject.SendMessage("OnTriggerEnter", kontrol.karakter.GetComponent<Collider>());
        Assert.Equal(90, kontrol.can);
        Assert.Equal("Boxing", dusman.GetComponent<Animator>().state);
    }

    [Fact]
    public void DusmanDiesAtZeroHealthAndIsGoneAfterTwoAndAHalfSeconds()
    {
        Dusman dusman = Dusman(Kontrol(), 50);
        Kare();

        // Two hits of 25 kill at 50 health, and the first counts nothing; the body stays 2.4 s and
        // is gone by 2.6 s.
        dusman.darbeal(25);
        Assert.Equal(0, OyunkontrolEt.oldurulendusman);
        dusman.darbeal(25);
        Assert.Contains("olmek", dusman.GetComponent<Animator>().triggers);
        Assert.Equal(1, OyunkontrolEt.oldurulendusman);
        Assert.False(dusman.GetComponent<CharacterController>().enabled);
        Bekle(2.4f);
        Assert.True(dusman);
        Bekle(0.2f);
        Assert.False(dusman);
    }

    [Fact]
    public void KantindusmanDiesOnTenDamageAndHealsThePlayer()
    {
        OyunkontrolEt kontrol = Kontrol();
        kontrol.can = 50;
        Kantindusman kantin = Hedef<Kantindusman>("kantindusman");
        Kare();

        // Nine damage leaves it alive and the tenth point kills it, healing the player from 50 to
        // 70.
        kantin.darbeal(9);
        Assert.Equal(0, OyunkontrolEt.oldurulendusman);
        kantin.darbeal(1);
        Assert.Equal(1, OyunkontrolEt.oldurulendusman);
        Assert.Equal(70, kontrol.can);
        Assert.Contains("olme", kantin.GetComponent<Animator>().triggers);
        Bekle(2.6f);
        Assert.False(kantin);
    }

    [Fact]
    public void InekShowsItsWarningAndDiesOnTheSecondHit()
    {
        OyunkontrolEt kontrol = Kontrol();
        Inek inek = Hedef<Inek>("inek");
        inek.dont = Pasif();
        inek.dont.AddComponent<saniyecanvas>();
        Kare();

        // The warning stays hidden after the first call and shows after the second; the third
        // costs the player 5 and triggers "olmek", and the body lasts about 2 s while the warning
        // lasts about 1 s longer.
        inek.Canazalt();
        Assert.False(inek.dont.activeSelf);
        inek.Canazalt();
        Assert.True(inek.dont.activeSelf);
        inek.Canazalt();
        Assert.Equal(95, kontrol.can);
        Assert.Contains("olmek", inek.GetComponent<Animator>().triggers);
        Bekle(1.9f);
        Assert.True(inek);
        Bekle(0.2f);
        Assert.False(inek);
        Assert.True(inek.dont);
        Bekle(1f);
        Assert.False(inek.dont);
    }

    [Fact]
    public void PickupHealsOnlyThePlayer()
    {
        OyunkontrolEt kontrol = Kontrol();
        kontrol.can = 50;
        Carpma can = Yeni<Carpma>();

        // A non-player collider changes nothing; the player's collider adds 20, and the pickup is
        // gone after the next step.
        can.gameObject.SendMessage("OnTriggerEnter", Yeni<Collider>());
        Kare();
        Assert.Equal(50, kontrol.can);
        Assert.True(can);
        can.gameObject.SendMessage("OnTriggerEnter", kontrol.karakter.GetComponent<Collider>());
        Kare();
        Assert.Equal(70, kontrol.can);
        Assert.False(can);
    }
}
