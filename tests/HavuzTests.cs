/*
 * Tests the pool, the shell and bullet controller on top of it, the fixed eight-slot placer and
 * the decal timer. Havuz builds pool 0 of shells and pool 1 of bullets while the object is
 * inactive, then turns it on so each pool fills with adet copies.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HavuzTests : OyunTesti
{
    [Fact]
    public void PoolsFillOnAwakeGrowWhenEmptyAndTakeObjectsBack()
    {
        Objectpooling havuz = Havuz(2).GetComponent<Objectpooling>();
        Assert.Equal(2, havuz.pools[0].pooleObjects.Count);
        Assert.Equal(2, havuz.pools[1].pooleObjects.Count);

        GameObject kovan = havuz.GetPoolObject(0);
        Assert.True(kovan.activeSelf);
        Assert.NotNull(kovan.GetComponent<KovanyokEt>());
        // Three takes from a pool of two force it to grow, leaving four entries, and handing one
        // back makes five; index 2 has no pool and yields null.
        havuz.GetPoolObject(0);
        havuz.GetPoolObject(0);
        Assert.Equal(4, havuz.pools[0].pooleObjects.Count);
        Assert.Null(havuz.GetPoolObject(2));
        havuz.SetPoolObjects(kovan, 0);
        Assert.False(kovan.activeSelf);
        Assert.Equal(5, havuz.pools[0].pooleObjects.Count);
    }

    [Fact]
    public void ShellsAndBulletsComeOutAtTheirPointsAndTheGroundTakesTheOldestBack()
    {
        objelerkontrol havuz = Havuz();
        havuz.kovannoktasi.transform.position = new Vector3(1, 2, 3);
        havuz.merminoktasi[0].transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
        havuz.KovanCikar();
        havuz.KovanCikar();
        havuz.MermiCikar();
        GameObject kovan = havuz.Kovans.Peek(), mermi = havuz.Mermis.Peek();
        Assert.Equal(new Vector3(1, 2, 3), kovan.transform.position);
        // The bullet's speed of 500 along +x follows the rotation given to the bullet point.
        Assert.True(Yakin(new Vector3(500, 0, 0), mermi.GetComponent<Rigidbody>().velocity));

        var zemin = new GameObject("zemin") { tag = "zzemin" };
        // A hit on an untagged wall keeps the shell; only the "zzemin" ground returns it, taking
        // one of the two queued shells out.
        kovan.SendMessage("OnCollisionEnter", new Collision(new GameObject("duvar")));
        Assert.True(kovan.activeSelf);
        kovan.SendMessage("OnCollisionEnter", new Collision(zemin));
        Assert.False(kovan.activeSelf);
        Assert.Single(havuz.Kovans);
        mermi.SendMessage("OnCollisionEnter", new Collision(zemin));
        Assert.False(mermi.activeSelf);
        Assert.Empty(havuz.Mermis);
    }

    [Fact]
    public void ObjehavuzkontrolPlacesTheNextShellAndBulletAndWrapsAfterEight()
    {
        // With indext at 1, every shell is expected at the second spawn point, (1,2,3).
        Kontrol().indext = 1;
        var havuz = Yeni<Objehavuzkontrol>();
        GameObject Pasifler() { GameObject g = Pasif(); g.AddComponent<Rigidbody>(); return g; }
        havuz.kovanobjeler = Enumerable.Range(0, 8).Select(_ => Pasifler()).ToArray();
        havuz.kursunlar = Enumerable.Range(0, 8).Select(_ => Pasifler()).ToArray();
        havuz.olusucaknokta = new[] { Nokta(0, 0, 0), Nokta(1, 2, 3) };
        havuz.kursunyeri = new[] { Nokta(4, 5, 6) };

        for (int i = 0; i < 8; i++)
        {
            havuz.Objeolusutur();
            havuz.MermiOlsutur();
            Assert.True(havuz.kovanobjeler[i].activeSelf);
            Assert.Equal(new Vector3(1, 2, 3), havuz.kovanobjeler[i].transform.position);
            Assert.Equal(new Vector3(4, 5, 6), havuz.kursunlar[i].transform.position);
            Assert.True(havuz.kursunlar[i].GetComponent<Rigidbody>().velocity.z > 0);
        }
        // Positions are cleared so that the ninth calls must move element 0 again, proving the
        // index wraps from 7 back to 0.
        foreach (GameObject g in havuz.kovanobjeler.Concat(havuz.kursunlar)) g.transform.position = Vector3.zero;
        havuz.Objeolusutur();
        havuz.MermiOlsutur();
        Assert.Equal(new Vector3(1, 2, 3), havuz.kovanobjeler[0].transform.position);
        Assert.Equal(new Vector3(4, 5, 6), havuz.kursunlar[0].transform.position);
    }

    [Fact]
    public void DecalIsGoneItsLifeTimeAfterItStarts()
    {
        var iz = Yeni<DecalDestroyer>();
        iz.lifeTime = 1;
        Kare();

        // With lifeTime 1, Bekle(0.9f) is 45 steps and the decal remains; 10 more steps pass one
        // second and it is destroyed.
        Bekle(0.9f);
        Assert.True(iz);
        Bekle(0.2f);
        Assert.False(iz);
    }
}
