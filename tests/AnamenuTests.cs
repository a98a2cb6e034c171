/*
 * Tests the main menu's start and quit calls and the hose particle hit that puts out a fire, each
 * on the empty scene that the base constructor resets.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class AnamenuTests : OyunTesti
{
    [Fact]
    public void StartHidesTheMenuShowsTheLoadingBarAndLoadsSceneOne()
    {
        SceneManager.Register(1, "Oyun", () => new GameObject("oyun"));
        var menu = Yeni<Anamenukontrol>();
        menu.anamenu = new GameObject("anamenu");
        menu.panel = Pasif();
        menu.sldr = Yeni<Slider>();

        menu.Oyunabasla();
        Assert.False(menu.anamenu.activeSelf);
        Assert.True(menu.panel.activeSelf);
        var dolum = new List<float>();
        // The slider is sampled once per 0.02 s step until scene "Oyun" is active, capped at ten
        // samples so a load that never ends cannot loop forever.
        do
        {
            Kare();
            dolum.Add(menu.sldr.value);
        } while (SceneManager.GetActiveScene().name != "Oyun" && dolum.Count < 10);

        Assert.True(dolum.Count > 2);
        // Sorting must leave the samples unchanged, so the bar never moves back, and the last
        // sample must be 1 to three decimals.
        Assert.Equal(dolum.OrderBy(v => v), dolum);
        Assert.Equal(1f, dolum.Last(), 3);
        Assert.Equal("Oyun", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("oyun"));
        Assert.False(menu);
    }

    [Fact]
    public void QuitEndsTheGame()
    {
        Yeni<Anamenukontrol>().Oyundancik();

        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void HosePutsOutTheFireItHits()
    {
        var ates = Yeni<ExtinguishableFire>();
        ates.gameObject.AddComponent<Collider>();
        ates.m_FireParticleSystem = ates.gameObject.AddComponent<ParticleSystem>();
        ates.m_FireParticleSystem.Play();
        var hortum = Yeni<ParticleSystem>();
        hortum.gameObject.AddComponent<ParticleCollision>();
        Kare();

        // The first hit is a collider with no fire on it, so the fire must keep playing; only the
        // hit on the fire's own object stops it.
        hortum.gameObject.SendMessage("OnParticleCollision", Yeni<Collider>().gameObject);
        Assert.True(ates.m_FireParticleSystem.isPlaying);
        hortum.gameObject.SendMessage("OnParticleCollision", ates.gameObject);
        Assert.False(ates.m_FireParticleSystem.isPlaying);
    }
}
