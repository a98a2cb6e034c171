using System;
using System.Collections.Generic;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

// The engine stand-in keeps one scene for the process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and lays out the pieces of the game that it needs.</summary>
public abstract class OyunTesti
{
    protected OyunTesti()
    {
        Engine.Reset();
        OyunkontrolEt.oldurulendusman = 0;
    }

    protected static void Kare(float saniye = 0.02f) => Engine.Step(saniye);

    protected static void Bekle(float saniye)
    {
        for (int i = 0; i < Math.Round(saniye / 0.02f); i++) Kare();
    }

    /// <summary>Holds the key for the frames, then lets it go for one frame.</summary>
    protected static void Bas(KeyCode tus, int kare = 1)
    {
        Input.SetKey(tus, true);
        for (int i = 0; i < kare; i++) Kare();
        Input.SetKey(tus, false);
        Kare();
    }

    protected static T Yeni<T>(string tag = "Untagged") where T : Component =>
        new GameObject(typeof(T).Name) { tag = tag }.AddComponent<T>();

    protected static GameObject Pasif()
    {
        var obje = new GameObject("pasif");
        obje.SetActive(false);
        return obje;
    }

    protected static GameObject Nokta(float x, float y, float z) => new GameObject("nokta") { transform = { position = new Vector3(x, y, z) } };

    /// <summary>The controller with its texts and panels, and the player at the origin; no waves.</summary>
    protected static OyunkontrolEt Kontrol()
    {
        var kontrol = Yeni<OyunkontrolEt>("kontrol");
        kontrol.can = 100;
        kontrol.baslangicdusman = -1;
        kontrol.Cantxt = Yeni<TextMeshProUGUI>();
        kontrol.Oldurulendusmantxt = Yeni<TextMeshProUGUI>();
        kontrol.GAMEOVERCANVAS = Pasif();
        kontrol.durdurma = Pasif();
        kontrol.scop = Pasif();
        kontrol.benimCamera = Yeni<Camera>();
        kontrol.karakter = Yeni<Collider>("character").gameObject;
        kontrol.trans = kontrol.karakter.transform;
        return kontrol;
    }

    /// <summary>A target out of the camera's line, with an animator and a collider.</summary>
    protected static T Hedef<T>(string tag) where T : Component
    {
        T hedef = Yeni<T>(tag);
        hedef.gameObject.AddComponent<Animator>();
        hedef.gameObject.AddComponent<CharacterController>();
        hedef.transform.position = new Vector3(100, 0, 0);
        return hedef;
    }

    protected static Dusman Dusman(OyunkontrolEt kontrol, float can = 100)
    {
        Dusman dusman = Hedef<Dusman>("dusman");
        dusman.gameObject.AddComponent<NavMeshAgent>();
        dusman.can = can;
        dusman.darbe = 10;
        dusman.Hedefbelirle(kontrol.karakter, kontrol.trans);
        return dusman;
    }

    /// <summary>
    /// A weapon with an animator and every sound, effect and text it reads, damage 25, one shot
    /// each 0.05 s, range 100, a magazine of 30 and a reserve of 90, ready to fire.
    /// </summary>
    protected static T Silah<T>(Camera kamera, string tag = "Untagged") where T : MonoBehaviour
    {
        T silah = Yeni<T>(tag);
        silah.gameObject.AddComponent<Animator>();
        var degerler = new Dictionary<string, object>
        {
            ["darbegucu"] = 25f, ["atesEdebilirmi"] = true, ["disaridanatesEtmeSiklik"] = 0.05f, ["mesafe"] = 100f,
            ["benimCamera"] = kamera, ["sarsormermisayisi"] = 30, ["toplammermi"] = 90,
        };
        foreach (FieldInfo alan in typeof(T).GetFields())
        {
            if (degerler.TryGetValue(alan.Name, out object deger) && alan.FieldType.IsInstanceOfType(deger))
                alan.SetValue(silah, deger);
            else if (alan.FieldType == typeof(AudioSource)) alan.SetValue(silah, Yeni<AudioSource>());
            else if (alan.FieldType == typeof(ParticleSystem)) alan.SetValue(silah, Yeni<ParticleSystem>());
            else if (alan.FieldType == typeof(TextMeshProUGUI)) alan.SetValue(silah, Yeni<TextMeshProUGUI>());
        }
        return silah;
    }

    /// <summary>The objhavuz pool: shells (pool 0) and bullets (pool 1), each with a Rigidbody.</summary>
    protected static objelerkontrol Havuz(int adet = 2)
    {
        var havuz = new GameObject("havuz") { tag = "objhavuz" };
        havuz.SetActive(false);
        havuz.AddComponent<Objectpooling>().pools = new[] { Pool<KovanyokEt>(adet), Pool<Mermi>(adet) };
        var kontrol = havuz.AddComponent<objelerkontrol>();
        kontrol.kovannoktasi = new GameObject("kovannoktasi");
        kontrol.merminoktasi = new[] { new GameObject("merminoktasi") };
        havuz.SetActive(true);
        return kontrol;
    }

    static Objectpooling.Pool Pool<T>(int adet) where T : Component
    {
        GameObject prefab = Engine.Prefab(typeof(T).Name);
        prefab.AddComponent<T>();
        prefab.AddComponent<Rigidbody>();
        return new Objectpooling.Pool { prefab = prefab, adet = adet };
    }

    protected static bool Yakin(Vector3 beklenen, Vector3 gercek) => Vector3.Distance(beklenen, gercek) < 1e-3f;
}
