/*
 * Plays the Unity host's part with the engine stand-in from stubs/: lays out the game's three
 * scenes with the real scripts from src/, then runs frames as the commands on standard input say
 * (see the README).
 */
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

static class Program
{
    const float Kare = 0.02f;

    static void Main()
    {
        SceneManager.Register(0, "Anamenu", () => Menu("Ana menu"));
        SceneManager.Register(1, "Oyun", Oyun);
        SceneManager.Register(2, "Son", () => Menu("Oyun bitti"));
        SceneManager.LoadScene("Anamenu");
        Calis(1);
        Durum();
        string satir;
        while (!Application.quitRequested && (satir = Console.ReadLine()) != null)
        {
            try
            {
                Komut(satir.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                Console.WriteLine($"error: {e.GetType().Name}: {e.Message}");
            }
            Durum();
        }
    }

    static void Komut(string[] s)
    {
        if (s.Length == 0) return;
        switch (s[0])
        {
            case "key":
                var tus = Enum.Parse<KeyCode>(s[1]);
                try
                {
                    Input.SetKey(tus, true);
                    Calis(s.Length > 2 ? int.Parse(s[2]) : 1);
                }
                finally
                {
                    Input.SetKey(tus, false);
                }
                Calis(1);
                break;
            case "wait":
                Calis((int)Math.Round(float.Parse(s[1], CultureInfo.InvariantCulture) / Kare));
                break;
            case "send":
                Bul(s[1]).SendMessage(s[2]);
                break;
            case "touch":
                GameObject obje = Bul(s[1]), diger = Bul(s[2]);
                obje.SendMessage("OnTriggerEnter", diger.GetComponent<Collider>());
                obje.SendMessage("OnCollisionEnter", new Collision(diger));
                obje.SendMessage("OnParticleCollision", diger);
                break;
            case "aim":
                Transform kamera = Bul("Kamera").transform;
                kamera.rotation = Quaternion.LookRotation(Bul(s[1]).transform.position - kamera.position);
                break;
            case "show":
                foreach (GameObject g in Object.FindObjectsOfType<GameObject>()) Console.WriteLine(Goster(g));
                break;
            default:
                Console.WriteLine($"error: unknown command {s[0]}");
                break;
        }
    }

    static void Calis(int kare)
    {
        for (int i = 0; i < kare && !Application.quitRequested; i++) Engine.Step(Kare);
    }

    static GameObject Bul(string ad) => GameObject.Find(ad) ?? throw new ArgumentException($"no active object {ad}");

    static void Durum()
    {
        Console.WriteLine($"[{SceneManager.GetActiveScene().name}]");
        foreach (TextMeshProUGUI t in Object.FindObjectsOfType<TextMeshProUGUI>()) Console.WriteLine($"  {t.name}: {t.text}");
        foreach (Slider s in Object.FindObjectsOfType<Slider>()) Console.WriteLine($"  {s.name}: {s.value:F2}");
    }

    static string Goster(GameObject g)
    {
        string satir = $"  {g.name} {g.transform.position}";
        if (g.GetComponent<Animator>() is Animator a) satir += $" anim={a.state} triggers={string.Join(",", a.triggers)}";
        if (g.GetComponent<AudioSource>() is { isPlaying: true } || g.GetComponent<ParticleSystem>() is { isPlaying: true }) satir += " playing";
        if (g.GetComponent<Rigidbody>() is Rigidbody r) satir += $" velocity={r.velocity}";
        if (g.GetComponent<NavMeshAgent>() is { hasPath: true } n) satir += $" destination={n.destination}";
        return satir;
    }

    static GameObject Obje(string ad, string tag = "Untagged", float x = 0, float z = 0, bool etkin = true)
    {
        var obje = new GameObject(ad) { tag = tag, transform = { position = new Vector3(x, 0, z) } };
        obje.SetActive(etkin);
        return obje;
    }

    static T Parca<T>(string ad) where T : Component => Obje(ad).AddComponent<T>();

    static TextMeshProUGUI Metin(string ad, string yazi)
    {
        TextMeshProUGUI metin = Parca<TextMeshProUGUI>(ad);
        metin.text = yazi;
        return metin;
    }

    /// <summary>Scenes 0 and 2: a menu panel, a loading panel with its slider, and the menu's controller.</summary>
    static void Menu(string baslik)
    {
        var menu = Parca<Anamenukontrol>("Menu");
        menu.anamenu = Metin("Anamenu", baslik).gameObject;
        menu.sldr = Parca<Slider>("Yukleme");
        menu.panel = menu.sldr.gameObject;
        menu.panel.SetActive(false);
    }

    /// <summary>Scene 1: the player, the controller with its enemy waves, the four weapons, the pool and the props.</summary>
    static void Oyun()
    {
        Obje("Zemin", "zzemin");
        GameObject oyuncu = Obje("Oyuncu", "character");
        oyuncu.AddComponent<Collider>();
        Camera kamera = Parca<Camera>("Kamera");

        GameObject dusman = Engine.Prefab("Dusman");
        dusman.tag = "dusman";
        Dusman d = dusman.AddComponent<Dusman>();
        d.can = 100;
        d.darbe = 10;
        dusman.AddComponent<NavMeshAgent>();
        dusman.AddComponent<Animator>();
        dusman.AddComponent<CharacterController>();
        dusman.AddComponent<Rigidbody>();

        GameObject iz = Engine.Prefab("Iz"), kan = Engine.Prefab("Kan");
        foreach (GameObject efekt in new[] { iz, kan })
        {
            efekt.AddComponent<ParticleSystem>();
            efekt.AddComponent<DecalDestroyer>();
        }
        GameObject durbun = Obje("Durbun", etkin: false);

        GameObject Silah<T>(string ad, string tag, float darbe, float aralik, int sarsor, int yedek) where T : MonoBehaviour
        {
            GameObject obje = Obje(ad, tag, etkin: false);
            obje.AddComponent<Animator>();
            dynamic silah = obje.AddComponent<T>();
            silah.darbegucu = darbe;
            silah.atesEdebilirmi = true;
            silah.disaridanatesEtmeSiklik = aralik;
            silah.mesafe = 200f;
            silah.benimCamera = kamera;
            silah.sarsorSesi = Parca<AudioSource>(ad + "SarjorSes");
            silah.atesSes = Parca<AudioSource>(ad + "AtesSes");
            silah.mermibitis = Parca<AudioSource>(ad + "BittiSes");
            silah.atesEfect = Parca<ParticleSystem>(ad + "AtesEfekt");
            silah.mermiIzi = iz.GetComponent<ParticleSystem>();
            silah.kanizi = kan.GetComponent<ParticleSystem>();
            silah.sarsormermisayisi = sarsor;
            silah.toplammermi = yedek;
            silah.mermi_txt = Metin(ad + "Mermi", "");
            silah.sarsor_txt = Metin(ad + "Yedek", "");
            return obje;
        }
        GameObject keles = Silah<Keles>("Keles", "keles", 25, 0.1f, 30, 90);
        GameObject sniper = Silah<Sniper>("Sniper", "sniper", 100, 1.5f, 5, 20);
        GameObject m4 = Silah<M4>("M4", "M4", 20, 0.08f, 30, 90);
        Sniper s = sniper.GetComponent<Sniper>();
        s.kovancikisnoktasi = Obje("SniperKovanNoktasi");
        s.kovanobjesi = Engine.Prefab("SniperKovan");
        s.kovanobjesi.AddComponent<Rigidbody>();
        s.crosshair = Obje("Nisangah");
        s.scop = durbun;

        Bomba b = Parca<Bomba>("Bomba");
        b.gameObject.SetActive(false);
        b.gameObject.AddComponent<Animator>();
        b.benimCamera = kamera.gameObject;
        b.bombacks = Obje("BombaCikis", z: 1);
        b.bombakalamdı = Obje("BombaKalmadi", etkin: false);
        b.bomba = Engine.Prefab("BombaMermi");
        b.bomba.AddComponent<Rigidbody>();
        patlama p = b.bomba.AddComponent<patlama>();
        p.patlamaefekct = b.bomba.AddComponent<ParticleSystem>();
        p.patlsmssses = b.bomba.AddComponent<AudioSource>();

        GameObject havuz = Obje("Havuz", "objhavuz", etkin: false);
        Objectpooling.Pool Havuzu<T>(string ad) where T : Component
        {
            GameObject prefab = Engine.Prefab(ad);
            prefab.AddComponent<T>();
            prefab.AddComponent<Rigidbody>();
            return new Objectpooling.Pool { prefab = prefab, adet = 10 };
        }
        havuz.AddComponent<Objectpooling>().pools = new[] { Havuzu<KovanyokEt>("Kovan"), Havuzu<Mermi>("Mermi") };
        objelerkontrol ok = havuz.AddComponent<objelerkontrol>();
        ok.kovannoktasi = Obje("KovanNoktasi", x: 0.3f);
        ok.merminoktasi = new[] { Obje("MermiNoktasi", z: 0.5f) };
        Objehavuzkontrol ohk = havuz.AddComponent<Objehavuzkontrol>();
        ohk.kovanobjeler = Enumerable.Range(1, 8).Select(i => Obje("Kovan" + i, etkin: false)).ToArray();
        ohk.kursunlar = Enumerable.Range(1, 8).Select(i => Obje("Kursun" + i, etkin: false)).ToArray();
        foreach (GameObject kursun in ohk.kursunlar) kursun.AddComponent<Rigidbody>();
        ohk.olusucaknokta = Enumerable.Repeat(ok.kovannoktasi, 4).ToArray();
        ohk.kursunyeri = ok.merminoktasi;
        havuz.SetActive(true);

        var kontrol = Obje("Kontrol", "kontrol").AddComponent<OyunkontrolEt>();
        kontrol.can = 100;
        kontrol.Cantxt = Metin("Can", "");
        kontrol.Oldurulendusmantxt = Metin("Oldurulen", "");
        kontrol.GAMEOVERCANVAS = Obje("GameOver", etkin: false);
        kontrol.durdurma = Obje("Durdurma", etkin: false);
        kontrol.scop = durbun;
        kontrol.benimCamera = kamera;
        kontrol.karakter = oyuncu;
        kontrol.trans = oyuncu.transform;
        kontrol.dusmanlar = new[] { dusman };
        kontrol.dogusnoktasi = new[] { Obje("Dogus1", z: 20), Obje("Dogus2", x: 15, z: 15) };
        kontrol.baslangicdusman = 3;
        kontrol.silahlar = new[] { keles, sniper, m4, b.gameObject };
        keles.SetActive(true);

        GameObject inek = Obje("Inek", "inek", -5, 10);
        inek.AddComponent<Animator>();
        inek.AddComponent<Collider>();
        GameObject uyari = inek.AddComponent<Inek>().dont = Obje("Uyari", etkin: false);
        uyari.AddComponent<saniyecanvas>();
        GameObject kantin = Obje("Kantin", "kantindusman", 5, 10);
        kantin.AddComponent<Kantindusman>();
        kantin.AddComponent<Animator>();
        kantin.AddComponent<CharacterController>();
        GameObject saglik = Obje("Saglik", x: 3, z: -3);
        saglik.AddComponent<Carpma>();
        saglik.AddComponent<Collider>();
        GameObject sandik = Obje("Sandik", "Ucurobje", -3, 6);
        sandik.AddComponent<Rigidbody>();
        sandik.AddComponent<Collider>();
        GameObject ates = Obje("Ates", x: 10);
        ates.AddComponent<Collider>();
        ParticleSystem alev = ates.AddComponent<ExtinguishableFire>().m_FireParticleSystem = ates.AddComponent<ParticleSystem>();
        alev.Play();
        GameObject hortum = Obje("Hortum", x: 8);
        hortum.AddComponent<ParticleSystem>();
        hortum.AddComponent<ParticleCollision>();
    }
}
