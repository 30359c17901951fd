/*
 * Spawns the player's chosen vehicle when the scene starts. The eighteen inspector slots are
 * gathered into an array, and the integer saved under "arac" picks one of them. A copy of that
 * prefab is placed at x 100, at the prefab's own height, and at the z set in arabakonumz.
 */
using System;
using PreviewLabs;
using UnityEngine;

[Serializable]
public partial class SurucuOlusturma : MonoBehaviour
{
    public GameObject car1;
    public GameObject car2;
    public GameObject car3;
    public GameObject car4;
    public GameObject car5;
    public GameObject car6;
    public GameObject car7;
    public GameObject car8;
    public GameObject car9;
    public GameObject car10;
    public GameObject car11;
    public GameObject car12;
    public GameObject car13;
    public GameObject car14;
    public GameObject car15;
    public GameObject car16;
    public GameObject car17;
    public GameObject car18;
    public double arabakonumz;
    /// <summary>
    /// Slot i holds car(i+1), so the saved index is zero-based: a stored 3 selects car4.
    /// </summary>
    GameObject[] suruculer = new GameObject[18];
    GameObject secilenArac;
    int sayi;

    public virtual void Start()
    {
        suruculer[0] = car1;
        suruculer[1] = car2;
        suruculer[2] = car3;
        suruculer[3] = car4;
        suruculer[4] = car5;
        suruculer[5] = car6;
        suruculer[6] = car7;
        suruculer[7] = car8;
        suruculer[8] = car9;
        suruculer[9] = car10;
        suruculer[10] = car11;
        suruculer[11] = car12;
        suruculer[12] = car13;
        suruculer[13] = car14;
        suruculer[14] = car15;
        suruculer[15] = car16;
        suruculer[16] = car17;
        suruculer[17] = car18;
        // The slots must be filled before this read, because the saved number is used directly as
        // the array index.
        sayi = PreviewLabs.PlayerPrefs.GetInt("arac");
        // A saved value outside 0 to 17 makes this lookup throw.
        secilenArac = suruculer[sayi];
        // The y value comes from the prefab's own position, so each vehicle keeps the height it
        // was authored at.
        Instantiate(secilenArac, new Vector3(100, secilenArac.transform.position.y, (float) arabakonumz), Quaternion.identity);
    }

    public virtual void Main()
    {
    }
}
