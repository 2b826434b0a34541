/*
 * Creates three empty adviser slots at Start and ties each to a child object named Place1, Place2
 * and Place3. The static array is shared: AdviserItem reads each slot's NameSprite to decide
 * whether an adviser is already placed. PlaceInsert stays null until Start runs.
 */
using UnityEngine;

public class AdviserInsert : MonoBehaviour
{
    public static AdviserProfile[] PlaceInsert;
    // Use this for initialization
    void Start()
    {
        PlaceInsert = new AdviserProfile[3];
        for (int i = 0; i < PlaceInsert.Length; i++)
        {
            // Each slot starts with NameSprite null until another script fills it.
            PlaceInsert[i] = new AdviserProfile();
        }
        PlaceInsert[0].GameObject = this.transform.Find("Place1").gameObject;
        PlaceInsert[1].GameObject = this.transform.Find("Place2").gameObject;
        PlaceInsert[2].GameObject = this.transform.Find("Place3").gameObject;
    }
}

public class AdviserProfile
{
    public string NameSprite
    {
        get; set;
    }
    public int Speed
    {
        get; set;
    }
    public int cost
    {
        get; set;
    }
    public int tap
    {
        get; set;
    }
    public int cash
    {
        get; set;
    }
    public int Bizbot
    {
        get; set;
    }
    public int Place
    {
        get; set;
    }
    public int Star
    {
        get; set;
    }
    /// <summary>
    /// Level is a float here, while AdviserInfo and AdviserItem store it as an int.
    /// </summary>
    public float Level
    {
        get; set;
    }
    public string Mode
    {
        get; set;
    }
    public string Info
    {
        get; set;
    }
    public GameObject GameObject
    {
        get; set;
    }
}
