/*
 * Keeps game-wide rendering state that survives scene loads. It loads the shared world and player
 * materials from Resources, hides the DisableSet objects, then writes the curved-world bend values
 * into those materials every frame while the player runs. On Android it first compares an
 * XOR-encoded form of the running package name with GamePkg and stops setup early if they differ.
 * Other scripts reach it through Instance and fetch materials by number through GetMaterial.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu("Scripts/Game/Game Attributes")]
public class GameAttributes :MyLoader
{
    public static GameAttributes Instance;
    /// <summary>
    /// The current bend offset sent to _BendOffset; while the player runs it is lowered toward
    /// BendBackUp.
    /// </summary>
    public Vector2 Bend;
    public float Distance;
    /// <summary>
    /// Holds its default (0,0), so UpdateInLoop lowers each positive bend component toward zero.
    /// </summary>
    Vector2 BendBackUp;
    public bool AllowBend;
    public float CoinGlowDistance = 30.0f;
    float BendSpeed = 1.0f;
    bool IsLoadComplete;

    public string GamePkg = "com.skate.cruiser";
    public string key = "Test123";

    void Awake()
    {
        Instance = this;
        // Keeps this object and its loaded materials across scene changes; Instance points at the
        // most recent one to wake.
        DontDestroyOnLoad(this);
    }

    Material _0_Mat_Diff_Loco, _1_Mat_Diff_World, _2_Mat_Add_World_PowerUp;
    Material _3_Mat_Mal_Loco,_4_Mat_Diff_Player1,_5_Mat_Diff_Streets;
	Material _6_Mat_Hit_Coin;
    Material _Mat_Player_1, _Mat_Player_2, _Mat_Player_3, _Mat_Player_4, _Mat_Player_5, _Mat_Player_6;

    public List<GameObject> DisableSet;

    void Start()
    {
        string GameName = "com.skate.cruiser";

        // The encoded result is only written to the log.
        string en = GameAttributes.En(GameName, "2015");

        Debug.Log("TestName : " + GameName + " enStr : " + en);

        //0_Mat_Diff_Loco
        _0_Mat_Diff_Loco = Resources.Load("InGame/Materials/0_Mat_Diff_Loco", typeof(Material)) as Material;

        //1_Mat_Diff_World
        _1_Mat_Diff_World = Resources.Load("InGame/Materials/1_Mat_Diff_World", typeof(Material)) as Material;

        //2_Mat_Add_World_PowerUp
        _2_Mat_Add_World_PowerUp = Resources.Load("InGame/Materials/2_Mat_Add_World_PowerUp", typeof(Material)) as Material;

        //3_Mat_Mal_Loco
        _3_Mat_Mal_Loco = Resources.Load("InGame/Materials/3_Mat_Mal_Loco", typeof(Material)) as Material;

        //4_Mat_Diff_Player1
        _4_Mat_Diff_Player1 = Resources.Load("InGame/Materials/4_Mat_Diff_Player1", typeof(Material)) as Material;

        //5_Mat_Diff_Streets
        _5_Mat_Diff_Streets = Resources.Load("InGame/Materials/5_Mat_Diff_Streets", typeof(Material)) as Material;
       
		//6_Mat_Coin_Hit
        _6_Mat_Hit_Coin = Resources.Load("InGame/Materials/6_Mat_Coin_Hit", typeof(Material)) as Material;

        //PlayerMaterialSet
        _Mat_Player_1 = Resources.Load("InGame/Mat_Player/Mat_Player_1", typeof(Material)) as Material;
        _Mat_Player_2 = Resources.Load("InGame/Mat_Player/Mat_Player_2", typeof(Material)) as Material;
        _Mat_Player_3 = Resources.Load("InGame/Mat_Player/Mat_Player_3", typeof(Material)) as Material;
        _Mat_Player_4 = Resources.Load("InGame/Mat_Player/Mat_Player_4", typeof(Material)) as Material;
        _Mat_Player_5 = Resources.Load("InGame/Mat_Player/Mat_Player_5", typeof(Material)) as Material;
        _Mat_Player_6 = Resources.Load("InGame/Mat_Player/Mat_Player_6", typeof(Material)) as Material;

        // A null list is allowed, but a null entry inside it would throw.
        if (DisableSet != null)
        {
            for (int i = 0; i < DisableSet.Count; i++)
            {
                DisableSet[i].SetActive(false);
            }
        }

        // The package check runs only on Android, and other platforms go straight to bend setup.
        if (Application.platform == RuntimePlatform.Android)
        {
            bool b = true;

            AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");

            if (activity != null)
            {
                string package = activity.Call<string>("getPackageName");
                if (package != null && package.Length > 0)
                {
                    // The name is XOR-encoded with key and must equal GamePkg exactly. A null
                    // activity, an empty name or any mismatch leaves b true.
                    string ss = GameAttributes.En(package, key);

                    if (ss.CompareTo(GamePkg) == 0)
                    {
                        b = false;
                    }
                }
            }

            if (b)
            {
                Debug.Log("Game Hacked");
                // Returning here skips the bend loop and never sets IsLoaded.
                return;
            }
            else
            {
                Debug.Log("Game is GOOD");
            }

        }

        // With AllowBend off the bend starts at zero, so the loop keeps writing zero offsets.
        if (!AllowBend)
        {
            Bend.x = 0;
            Bend.y = 0;
        }

        StartCoroutine(UpdateInLoop());

        // Set last, so IsLoaded turns true only after the materials are loaded and the bend loop
        // has started.
        IsLoaded = true;
    }

    void OnDisable()
    {
        // The bend loop is started only in Start, which runs once, so re-enabling the object does
        // not restart it.
        StopAllCoroutines();
    }

    /// <summary>
    /// Numbers 0 to 6 map to the world materials; any other number falls back to material 0.
    /// </summary>
    public Material GetMaterial(int num)
    {
        switch (num)
        {
            case 0: return _0_Mat_Diff_Loco;
            case 1: return _1_Mat_Diff_World;
            case 2: return _2_Mat_Add_World_PowerUp;
            case 3: return _3_Mat_Mal_Loco;
			case 4: return _4_Mat_Diff_Player1;
			case 5: return _5_Mat_Diff_Streets;
			case 6:	return _6_Mat_Hit_Coin;
        }
        return _0_Mat_Diff_Loco;
    }

    IEnumerator UpdateInLoop()
    {
        while (true)
        {
            if (GameManager.Instance != null && GameManager.Instance.IsPlayerRunning)
            {
                // Each component drops by BendSpeed per second. From 0.5 at the default 1.0 it
                // reaches zero in about half a second and may go below by up to one frame's step.
                if (Bend.x > BendBackUp.x)
                {
                    Bend.x -= Time.deltaTime * BendSpeed;
                }
                if (Bend.y > BendBackUp.y)
                {
                    Bend.y -= Time.deltaTime * BendSpeed;
                }
                // Writes every frame while the player runs, even after the bend has settled.
                SetMaterialDistortion(Bend, Distance);
            }
            yield return null;
        }
    }

    IEnumerator LoadNextGameObject()
    {
        yield return new WaitForSeconds(1.0f);
    }

    void SetMaterialDistortion(Vector2 BendValue, float DistanceValue)
    {
        // Only x and y carry the bend; z and w are sent as 0.
        Vector4 new_BendOffset = new Vector4(BendValue.x, BendValue.y, 0.0f, 0.0f);

        _0_Mat_Diff_Loco.SetVector("_BendOffset", new_BendOffset);
        _1_Mat_Diff_World.SetVector("_BendOffset", new_BendOffset);
        _2_Mat_Add_World_PowerUp.SetVector("_BendOffset", new_BendOffset);
        _3_Mat_Mal_Loco.SetVector("_BendOffset", new_BendOffset);
        _4_Mat_Diff_Player1.SetVector("_BendOffset", new_BendOffset);
        _5_Mat_Diff_Streets.SetVector("_BendOffset", new_BendOffset);

        _0_Mat_Diff_Loco.SetFloat("_BendDistance", DistanceValue);
        _1_Mat_Diff_World.SetFloat("_BendDistance", DistanceValue);
        _2_Mat_Add_World_PowerUp.SetFloat("_BendDistance", DistanceValue);
        _3_Mat_Mal_Loco.SetFloat("_BendDistance", DistanceValue);
        _4_Mat_Diff_Player1.SetFloat("_BendDistance", DistanceValue);
        _5_Mat_Diff_Streets.SetFloat("_BendDistance", DistanceValue);

        // Only the material for the current Player_Index gets the bend; an index outside 0–5
        // updates none.
        if (GameManager.Instance.IsPlayerRunning)
        {
            switch (Player_Controller.Instance.Player_Index)
            {
                case 0: _Mat_Player_1.SetVector("_BendOffset", new_BendOffset);
                    _Mat_Player_1.SetFloat("_BendDistance", DistanceValue);
                    break;
                case 1: _Mat_Player_2.SetVector("_BendOffset", new_BendOffset);
                    _Mat_Player_2.SetFloat("_BendDistance", DistanceValue);
                    break;
                case 2: _Mat_Player_3.SetVector("_BendOffset", new_BendOffset);
                    _Mat_Player_3.SetFloat("_BendDistance", DistanceValue);
                    break;
                case 3: _Mat_Player_4.SetVector("_BendOffset", new_BendOffset);
                    _Mat_Player_4.SetFloat("_BendDistance", DistanceValue);
                    break;
                case 4: _Mat_Player_5.SetVector("_BendOffset", new_BendOffset);
                    _Mat_Player_5.SetFloat("_BendDistance", DistanceValue);
                    break;
                case 5: _Mat_Player_6.SetVector("_BendOffset", new_BendOffset);
                    _Mat_Player_6.SetFloat("_BendDistance", DistanceValue);
                    break;
            }
        }
    }

    public void Reset_SO()
    {
    }

    /// <summary>
    /// XORs each character of stringText with the matching key character, so the output has the
    /// same length as the text; running it again with the same key on ASCII text gives the text
    /// back.
    /// </summary>
    public static string En(string stringText, string stringKey)
    {
        string returnString = string.Empty;

        int len = stringText.Length - stringKey.Length;

        // A key as long as or longer than the text is used as is, and only its first characters
        // are read.
        if (len > 0)
        {
            // Worked case: a 10-character text and a 7-character key give len 3, repeatCount 0 and
            // remainingChars 3, so the key gains its first 3 characters and becomes 10 long.
            int repeatCount = len / stringKey.Length;
            int remainingChars = len % stringKey.Length;

            string temp = stringKey;

            for (int i = 0; i < repeatCount; i++)
                temp = temp + stringKey;

            for (int i = 0; i < remainingChars; i++)
                temp = temp + stringKey[i];

            stringKey = temp;
        }

        for (int i = 0; i < stringText.Length; i++)
        {
            // Works on UTF-16 code values; char.ConvertFromUtf32 turns each XOR result back into a
            // string piece.
            int c = Convert.ToInt32(stringText[i]);
            int k = Convert.ToInt32(stringKey[i]);

            c = c ^ k;

            returnString += char.ConvertFromUtf32(c);
        }
        return returnString;
    }
}
