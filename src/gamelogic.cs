/*
 * Runs an endless-runner round and its menus from one component that survives scene loads. Awake
 * gathers scene objects, look options and the segment and monster pools. Start loads store
 * balances and encrypted save values, then applies the saved look and gear. While menuState is 1,
 * FixedUpdate scrolls segments and monsters toward the player: segments are recycled between zRepo
 * and z, and monster clones are spawned from mRepo into m. Update turns touches and keys into Jump
 * and Attack, while Damage, Death, Resurrection and Kill change life, kills and unlock progress
 * and persist them through Save. OnGUI draws the purchase buttons and a full-screen fade, and the
 * end of a fade-out restarts the run or returns to the menu.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla.Store; 
using System.Linq;



/// <summary>
/// Awake marks this object DontDestroyOnLoad, so the single instance and its pools and lists
/// outlive scene loads.
/// </summary>
public class gamelogic : MonoBehaviour
{
    //SOOMLA
    VirtualCurrency soomlaCredit;
    /// <summary>
    /// Cached balance of soomlaCredit; in this class it is refreshed only in Start and
    /// SoomlaUpdate, so it lags the store until one of those runs.
    /// </summary>
    public int soomlaCredits;
    VirtualCurrency soomlaGold;
    public int soomlaGolds;

    //getter
    public int weaponID;
    public int armorID;
    public int characterID;
    public int characterFaceID;
    public int characterHairID;
    public int characterHairColorID;
    /// <summary>
    /// Unlock level raised by Death; CharacterActualize resets any face, hair or colour index above
    /// it to 0.
    /// </summary>
    public int unlockedCharacter;
    public int totalRuns;
    public int totalKills;
    public int highestDistance;

    public int potion;

    /// <summary>
    /// Per-index flags where a value above 0 means owned; Start sizes the array from
    /// t.nameWeapon.Count and forces entry 0 to 1.
    /// </summary>
    public int[] weaponUnlocked;
    public int[] armorUnlocked;

    /// <summary>
    /// Stored as 0 or 1 and applied as AudioListener.volume = 1 - mute, so 1 silences all audio.
    /// </summary>
    public int mute;

    //getter
    public player p;
    public tools t;
    public ui u;

    /// <summary>
    /// Last weapon id that was unlocked when selected; a locked id can still be previewed in
    /// weaponID without changing this.
    /// </summary>
    public int weaponIDLastAvailable;
    public int armorIDLastAvailable;
    public int potionCost;

    public int resurrectionCost;
    /// <summary>
    /// Becomes nonzero once Death raises the unlock level; Death skips the unlock check while it is
    /// nonzero, and Reset and StartGame clear it, so a run unlocks at most one level.
    /// </summary>
    public int unlockedCharacterRecent;
    /// <summary>
    /// Distance the world moves toward the player per physics step at full speed, and the target
    /// that FixedUpdate ramps runSpeed back to.
    /// </summary>
    float runSpeedDefault = 0.1f;

    /// <summary>
    /// Set to 2 when life changes and lowered by 0.03 per FixedUpdate while above 1: from 2 it
    /// takes 34 steps and ends at about 0.98.
    /// </summary>
    public float upScaleHeart;
    public float upScaleSkull;


    /// <summary>
    /// Pending gold drained by one per physics step during a run; one store gold is given each time
    /// the value is a multiple of 10 before the decrement. For example, 25 gives gold at 20 and 10
    /// (2 gold), and 30 gives 3.
    /// </summary>
    public int collectedGold;

    public float runSpeed;
    /// <summary>
    /// lifeDefault is rebuilt in StartGame as lifeBase plus the weapon and armor life bonuses, and
    /// life is reset to it by StartGame and Reset.
    /// </summary>
    public int lifeBase;
    public int lifeDefault;
    public int life;
    public int kills;

    public int attack;
    public int jump;
    /// <summary>
    /// Sum of runSpeed over the physics steps of a run; Death compares it with the unlock threshold
    /// and reports it, truncated to int, as a score.
    /// </summary>
    public float distance;
    /// <summary>
    /// Bonuses with suffix W come from WeaponActualize and those with A from ArmorActualize; both
    /// methods zero their own set first, so only an unlocked item leaves a bonus in place.
    /// </summary>
    float ignoreTrapW;
    float ignoreMonsterW;
    int addLifeW;
    float ignoreTrapA;
    float ignoreMonsterA;
    int addLifeA;

    public int charCharPaginator;
    public int charFacePaginator;
    public int charHairPaginator;
    public int charWeaponPaginator;
    public int charArmorPaginator;


    

    GameObject psResurrection;
    GameObject psKill;
    
    

    //animation states
    public bool chStateResurrection;
    public bool chStateGameStarted;
    public bool chStateDead;
    public bool chStateJumping;
    public bool chStateFalling;
    public bool chStateAttacking;
    public bool chStateAttackingBack;
    /// <summary>
    /// Values handled here: 0, 5 and 6 move the camera to the menu pose, 1 is a running round, 3
    /// moves it to the face pose, 4 to the weapon pose, and 7 shows the purchase buttons.
    /// </summary>
    public int menuState;

    /// <summary>
    /// Read by OnGUI when a fade-out completes; if both are set, the restart runs first and
    /// MenuReset then runs as well.
    /// </summary>
    public bool fadeOutRestart;
    public bool fadeOutMainMenu;

    float timeResurrectionStart;
    /// <summary>
    /// Stamped by Attack; FixedUpdate clears chStateAttacking 0.75 s later, which is what lets
    /// Update trigger another attack.
    /// </summary>
    float timeAttackStart;
    /// <summary>
    /// Start time for the growing lerp factor that FixedUpdate uses to move MainCam into the game
    /// pose.
    /// </summary>
    float cameraAnimStart;

    //Objects + Cam
    public GameObject audio0, audio1;
    /// <summary>
    /// MainCam is the one that is moved; GameCam, MenuCam, FaceCam and WeaponCam only supply target
    /// poses for its lerps.
    /// </summary>
    public Camera MainCam;
    public Camera GameCam;
    public Camera MenuCam;
    public Camera FaceCam;
    public Camera WeaponCam;

    GameObject goStartZone;
    GameObject goPlayer;
    GameObject goZones;
    GameObject goMonsters;


    GameObject goToDestroy;

    public float playerRotation;
    /// <summary>
    /// Face objects: Awake stores fb01 to fb05 at indexes 1 to 5 and fb06 at index 0, so index 0 is
    /// the fallback face.
    /// </summary>
    GameObject[] fb = new GameObject[6];
    
    /// <summary>
    /// Not filled in this class; every slot must hold an object before Start calls WeaponActualize,
    /// and the length of 4 sets its wrap range.
    /// </summary>
    public GameObject[] weapon = new GameObject[4];


    /// <summary>
    /// 23 colours added in Awake; CharacterActualize picks one by index or by characterID modulo
    /// the count.
    /// </summary>
    private List<Color> colorHair;
    /// <summary>
    /// Hair objects hair01 to hair13 sit at indexes 1 to 13 and hair14 at index 0.
    /// </summary>
    GameObject[] hair = new GameObject[14];
    public GameObject A03, A03_ShoulderPads, A03_Skirt;
    public Texture2D txA03a, txA03leather, txA03N, txA00;

    /// <summary>
    /// Subscribed in Start to StoreEvents.OnMarketPurchase; it only refreshes the cached balances
    /// after a completed market purchase.
    /// </summary>
    public void onMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
    { 
        SoomlaUpdate();
    }

    /// <summary>
    /// The order matters here: t, u and p must be fetched before their g fields are set, and before
    /// t.hexToColor fills colorHair further down.
    /// </summary>
    void Awake()
    {
        

        goStartZone = GameObject.Find("startZone");
        goPlayer = GameObject.Find("BaseFemale");
        goZones= GameObject.Find("goZones");
        goMonsters= GameObject.Find("goMonsters");
        

        t = GetComponent<tools>();
        u = GetComponent<ui>();
        audioSource = GetComponent<AudioSource>();

        
        p = goPlayer.GetComponent<player>();
        
        //Export
        t.g = this;
        u.g = this;
        p.g = this;


        // Keeps the device screen from dimming while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        DontDestroyOnLoad(this.gameObject);
        
        Application.targetFrameRate = 30;

        white = Resources.Load("gui/white") as Texture2D;
        black = Resources.Load("gui/black") as Texture2D;

        ui_sale15 = Resources.Load("gui/ui_sale15") as Texture2D;
        ui_sale40 = Resources.Load("gui/ui_sale40") as Texture2D;
        ui_sale50 = Resources.Load("gui/ui_sale50") as Texture2D;
        ui_sale80 = Resources.Load("gui/ui_sale80") as Texture2D;

        // Segments are moved back and forth between zRepo and z and are not cloned, while children
        // of goMonsters are only templates for Instantiate in AddMonster.
        zRepo = new List<GameObject>();
        mRepo = new List<GameObject>();
        z = new List<GameObject>();
        m = new List<GameObject>();

        // The loop variable t hides the tools field only inside these loop bodies; after the
        // loops, t again means the field.
        foreach (Transform t in goZones.transform)
        {
            t.gameObject.SetActive(true);
            zRepo.Add(t.gameObject);
        }
        foreach (Transform t in goMonsters.transform)
        {
            t.gameObject.SetActive(true);
            mRepo.Add(t.gameObject);
        }


        fb[1] = GameObject.Find("fb01");
        fb[2] = GameObject.Find("fb02");
        fb[3] = GameObject.Find("fb03");
        fb[4] = GameObject.Find("fb04");
        fb[5] = GameObject.Find("fb05");
        fb[0] = GameObject.Find("fb06");

        hair[1] = GameObject.Find("hair01");
        hair[2] = GameObject.Find("hair02");
        hair[3] = GameObject.Find("hair03");
        hair[4] = GameObject.Find("hair04");
        hair[5] = GameObject.Find("hair05");
        hair[6] = GameObject.Find("hair06");
        hair[7] = GameObject.Find("hair07");
        hair[8] = GameObject.Find("hair08");
        hair[9] = GameObject.Find("hair09");
        hair[10] = GameObject.Find("hair10");
        hair[11] = GameObject.Find("hair11");
        hair[12] = GameObject.Find("hair12");
        hair[13] = GameObject.Find("hair13");
        hair[0] = GameObject.Find("hair14");

        colorHair = new List<Color>();
        colorHair.Add(t.hexToColor("513726"));
        colorHair.Add(t.hexToColor("754C30"));
        colorHair.Add(t.hexToColor("2F2A27"));
        colorHair.Add(t.hexToColor("3F2319"));
        colorHair.Add(t.hexToColor("471416"));
        colorHair.Add(t.hexToColor("3F291E"));
        colorHair.Add(t.hexToColor("5C4739"));
        colorHair.Add(t.hexToColor("5A342D"));
        colorHair.Add(t.hexToColor("1B1A18"));
        colorHair.Add(t.hexToColor("D4C0A2"));
        colorHair.Add(t.hexToColor("E5DAC9"));
        colorHair.Add(t.hexToColor("A0724F"));
        colorHair.Add(t.hexToColor("A7794A"));
        colorHair.Add(t.hexToColor("B16141"));
        colorHair.Add(t.hexToColor("BC9871"));
        colorHair.Add(t.hexToColor("54A2B2"));
        colorHair.Add(t.hexToColor("5D6489"));
        colorHair.Add(t.hexToColor("F0E007"));
        colorHair.Add(t.hexToColor("CA2892"));
        colorHair.Add(t.hexToColor("B27BDD"));
        colorHair.Add(t.hexToColor("5BA12E"));
        colorHair.Add(t.hexToColor("D9A2C2"));
        colorHair.Add(t.hexToColor("A2D6D7"));

        A03 = GameObject.Find("A03");
        A03_ShoulderPads = GameObject.Find("A03_ShoulderPads");
        A03_Skirt = GameObject.Find("A03_Skirt");


        // Snaps MainCam to the menu pose so the first frames do not start with a lerp from its
        // scene position.
        MainCam.transform.position = MenuCam.transform.position;
        MainCam.transform.eulerAngles = MenuCam.transform.eulerAngles;
        MainCam.fieldOfView = MenuCam.fieldOfView;

        // Playing the attack on layer 1 with blending lets it run over the layer-0 run or idle
        // animation instead of replacing it.
        goPlayer.animation["1HAttack"].blendMode = AnimationBlendMode.Blend;
        goPlayer.animation["1HAttack"].layer = 1;



        resurrectionCost = 3;
        potionCost = 1;

        goPlayer.animation["1HIdle"].speed = 0.5f;
        
    }

    /// <summary>
    /// When the player is not yet signed in, this configures and activates Play Games as the Social
    /// platform and starts authentication; the success flag is ignored.
    /// </summary>
    public void SignIn()
    {
        if (Social.localUser.authenticated)
        {
            // we're already logged in
        }
        else
        {
            GooglePlayGames.BasicApi.PlayGamesClientConfiguration config = new GooglePlayGames.BasicApi.PlayGamesClientConfiguration.Builder().Build();
            GooglePlayGames.PlayGamesPlatform.InitializeInstance(config);
            GooglePlayGames.PlayGamesPlatform.Activate();
            Social.localUser.Authenticate((bool success) => {
            });
        }
    }

    /// <summary>
    /// Store setup comes first: the currencies can be looked up by item id only after SoomlaStore
    /// is initialized, and the as-casts yield null if an id is not a VirtualCurrency.
    /// </summary>
    void Start()
    {
        
        if (!SoomlaStore.Initialized)
            SoomlaStore.Initialize(new BQAssets());
        soomlaCredit = StoreInfo.GetItemByItemId("credit") as VirtualCurrency;
        soomlaGold = StoreInfo.GetItemByItemId("gold") as VirtualCurrency;
        soomlaCredits = soomlaCredit.GetBalance();
        soomlaGolds = soomlaGold.GetBalance();

        StoreEvents.OnMarketPurchase += onMarketPurchase;

        //MUSIC OPTION ON/OFF
        if (PlayerPrefs.HasKey("mute"))
        {
            mute = PlayerPrefs.GetInt("mute");
            // Restores the saved mute choice; without a saved value the listener volume is left
            // unchanged.
            AudioListener.volume = 1 - mute;
        }
        

        //SAVE SYSTEM
        EncryptedPlayerPrefs.keys = new string[5];
        EncryptedPlayerPrefs.keys[0] = "KEY_PLACEHOLDER_0";
        EncryptedPlayerPrefs.keys[1] = "KEY_PLACEHOLDER_1";
        EncryptedPlayerPrefs.keys[2] = "KEY_PLACEHOLDER_2";
        EncryptedPlayerPrefs.keys[3] = "KEY_PLACEHOLDER_3";
        EncryptedPlayerPrefs.keys[4] = "KEY_PLACEHOLDER_4";

        if (EncryptedPlayerPrefs.HasKey("weaponID"))
            weaponID = EncryptedPlayerPrefs.GetInt("weaponID");
        // The saved weaponID was written only for an unlocked weapon, so copying it here gives a
        // valid last-available id.
        weaponIDLastAvailable = weaponID;
        if (EncryptedPlayerPrefs.HasKey("armorID"))
            armorID = EncryptedPlayerPrefs.GetInt("armorID");
        armorIDLastAvailable = armorID;
        if (EncryptedPlayerPrefs.HasKey("characterID"))
            characterID = EncryptedPlayerPrefs.GetInt("characterID");
        if (EncryptedPlayerPrefs.HasKey("characterFaceID"))
            characterFaceID = EncryptedPlayerPrefs.GetInt("characterFaceID");
        if (EncryptedPlayerPrefs.HasKey("characterHairID"))
            characterHairID = EncryptedPlayerPrefs.GetInt("characterHairID");
        if (EncryptedPlayerPrefs.HasKey("characterHairColorID"))
            characterHairColorID = EncryptedPlayerPrefs.GetInt("characterHairColorID");

        if (EncryptedPlayerPrefs.HasKey("unlockedCharacter"))
            unlockedCharacter = EncryptedPlayerPrefs.GetInt("unlockedCharacter");
        if (EncryptedPlayerPrefs.HasKey("totalRuns"))
            totalRuns = EncryptedPlayerPrefs.GetInt("totalRuns");
        if (EncryptedPlayerPrefs.HasKey("totalKills"))
            totalKills = EncryptedPlayerPrefs.GetInt("totalKills");
        if (EncryptedPlayerPrefs.HasKey("highestDistance"))
            highestDistance = EncryptedPlayerPrefs.GetInt("highestDistance");


        if (EncryptedPlayerPrefs.HasKey("potion"))
            potion = EncryptedPlayerPrefs.GetInt("potion");


        //Weapon Unlock    
        weaponUnlocked = new int[t.nameWeapon.Count];
        for (int i = 1; i < t.nameWeapon.Count; i++)
        {
            if (EncryptedPlayerPrefs.HasKey("weaponUnlocked" + i.ToString() + "x"))
                weaponUnlocked[i] =EncryptedPlayerPrefs.GetInt("weaponUnlocked" + i.ToString()+ "x");
        }

        armorUnlocked = new int[t.nameArmor.Count];
        for (int i = 1; i < t.nameArmor.Count; i++)
        {
            if (EncryptedPlayerPrefs.HasKey("armorUnlocked" + i.ToString() + "x"))
                armorUnlocked[i] = EncryptedPlayerPrefs.GetInt("armorUnlocked" + i.ToString() + "x");
        }

        weaponUnlocked[0] = 1;
        armorUnlocked[0] = 1;

        // This call must follow the unlockedCharacter load, since it caps the look indexes by that
        // level; the weapon and armor calls need the unlock arrays filled above.
        CharacterActualize(characterID,characterFaceID,characterHairID,characterHairColorID); 
        WeaponActualize(weaponID);
        ArmorActualize(armorID);

        // lifeBase is the life before item bonuses; StartGame adds the bonuses to it.
        lifeBase = 2;
        lifeDefault = lifeBase;
        life = lifeDefault;

        SignIn();
        // Sets alpha to 1.1 with a falling direction, so OnGUI fades in from black.
        FadeInStart();
    }

    /// <summary>
    /// Every persistent write in this class goes through here, using the same key names that Start
    /// reads.
    /// </summary>
    public void Save(string s, int value)
    {
        EncryptedPlayerPrefs.SetInt(s, value);        
    }

    /// <summary>
    /// Puts the player back to idle at half speed and snaps the camera to the menu pose, rather
    /// than lerping, before menuState 0 takes over.
    /// </summary>
    void MenuReset()
    {        
        Reset();
        goPlayer.animation.enabled = true;
        goPlayer.animation.Play("1HIdle");
        goPlayer.animation["1HIdle"].speed = 0.5f;

        MainCam.transform.position = MenuCam.transform.position;
        MainCam.transform.eulerAngles = MenuCam.transform.eulerAngles;
        MainCam.fieldOfView = MenuCam.fieldOfView;

        menuState = 0;

    }

    /// <summary>
    /// Returns each active segment to zRepo at local position zero and removes every monster clone
    /// with DestroyImmediate, so the clones are gone at once rather than at the end of the frame.
    /// OnGUI calls StartGame right after this, in the same call.
    /// </summary>
    void Reset()
    {
        unlockedCharacterRecent = 0;
        chStateDead = false;
       
        runSpeed = runSpeedDefault;

        goStartZone.transform.position = new Vector3(0, 0, 0);
        goStartZone.SetActive(true);
        if (z.Count > 0)
        {
            for (int i = 0; i < z.Count; i++)
            {
                zRepo.Add(z[i]);
                zRepo[zRepo.Count - 1].transform.localPosition = new Vector3(0, 0, 0);
            }
        }
        goPlayer.animation.Play("1HCombatRunFStatic");
        z.Clear();
        if (m.Count > 0)
        {
            for (int i = 0; i < m.Count; i++)
            {
                DestroyImmediate(m[i]);
            }
        }
        m.Clear();
        distance = 0;
        life = lifeDefault;
        kills = 0;
    }

    /// <summary>
    /// A worked example of life: lifeBase 2, unlocked armor 3 (+2) and unlocked weapon 3 (+1) give
    /// lifeDefault 5. Five segments are then laid out 10 units apart ahead of the start zone, and
    /// the first monster is placed at z 30 when m is empty.
    /// </summary>
    public void StartGame()
    {
        totalRuns++;
        Save("totalRuns", totalRuns);


        UnPause();
        unlockedCharacterRecent = 0;
        chStateGameStarted = true;
        cameraAnimStart = Time.time;
        menuState = 1;
        goPlayer.animation.CrossFade("1HCombatRunFStatic");

       


        lifeDefault = lifeBase + addLifeW + addLifeA;
        life = lifeDefault;
        AddZElement();
        AddZElement();
        AddZElement();
        AddZElement();
        AddZElement();
        AddMonster(30);
        

    }
    
    /// <summary>
    /// Freezes the animation of the player and of each live monster; entries whose objects were
    /// destroyed compare equal to null under Unity's == and are skipped.
    /// </summary>
    public void Pause()
    {
        goPlayer.animation.enabled = false;
        if (m.Count > 0)
        {
            for (int i = 0; i < m.Count; i++)
            {
                if (m[i] != null)
                {
                    m[i].animation.enabled = false;
                }
            }
        }
    }

    public void UnPause()
    {
        goPlayer.animation.enabled = true;

        if (m.Count > 0)
        {
            for (int i = 0; i < m.Count; i++)
            {
                if (m[i] != null)
                {
                    m[i].animation.enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// First, an out-of-range or above-unlock face, hair or colour index becomes 0. When
    /// characterID is -1, those indexes are used as given; otherwise characterID picks all three.
    /// For example, 15 gives face 15 % 6 = 3, hair 15 % 14 = 1 and colour 15 % 23 = 15. All face
    /// and hair objects are hidden, the chosen ones are shown with the colour set, and the four
    /// values are saved.
    /// </summary>
    public void CharacterActualize(int characterID,int faceID, int hairID, int hairColorID)
    {
        if(faceID> fb.Length-1){
            faceID=0;
        }
        if(hairID> hair.Length-1){
            hairID=0;
        }
        if(hairColorID> colorHair.Count-1){
            hairColorID=0;
        }

        if(faceID> unlockedCharacter ){
            faceID=0;
        }
        if(hairID> unlockedCharacter ){
            hairID=0;
        }
        if(hairColorID> unlockedCharacter ){
            hairColorID=0;
        }

        int mFaceID= faceID;
        int mHairID= hairID;
        int mHairColorID= hairColorID;
            for(int i=0;i<fb.Length;i++){
                fb[i].SetActive(false);
            }
            for(int i=0;i<hair.Length;i++){
                hair[i].SetActive(false);
            }

            if(characterID>-1){
                mFaceID=characterID % fb.Length;
                mHairID=characterID % hair.Length;
                mHairColorID=characterID % colorHair.Count;
                characterFaceID= mFaceID;
                characterHairID=mHairID;
                characterHairColorID=mHairColorID;

            }


        fb[mFaceID].SetActive(true);
        hair[mHairID].SetActive(true);
        hair[mHairID].renderer.material.SetColor("_Color", colorHair[mHairColorID]);
        characterFaceID= mFaceID;
        characterHairID=mHairID;
        characterHairColorID=mHairColorID;

        Save("characterID", characterID);
        Save("characterFaceID", characterFaceID);
        Save("characterHairID", characterHairID);
        Save("characterHairColorID", characterHairColorID);
        
      
    }

    
    /// <summary>
    /// An id of -1 wraps to the last index and an id past the end wraps to 0, so callers can page
    /// with ±1. The look is applied even for a locked armor as a preview, but bonuses,
    /// armorIDLastAvailable and the save are set only when armorUnlocked marks it owned.
    /// </summary>
    public void ArmorActualize(int id)
    {
        if (id < 0)
        {
            id = t.nameArmor.Count-1;
        }
        if (id > t.nameArmor.Count-1)
        {
            id = 0;
        }
        armorID = id;

        Texture txA=null;
        Texture txN=null;
        switch (id)
        {
            case 0://Civil
                A03_ShoulderPads.SetActive(false);
                A03_Skirt.SetActive(true);
                txA = txA03a;
                txN = txA03N;
                break;
            case 1://Mercenary
                A03_ShoulderPads.SetActive(true);
                A03_Skirt.SetActive(true);
                txA = txA03a;
                txN = txA03N;
                break;
            case 2://Rogue
                A03_ShoulderPads.SetActive(false);
                A03_Skirt.SetActive(false);
                txA = txA03leather;
                txN = txA03N;
                break;
            case 3://Thief
				A03_ShoulderPads.SetActive(true);
				A03_Skirt.SetActive(false);
                txA = txA03leather;
                txN = txA03N;
                break;
			case 4:
				A03_ShoulderPads.SetActive(false);
				A03_Skirt.SetActive(false);
                txA = txA03a;
                txN = txA03N;
                break;
			case 5:
				A03_ShoulderPads.SetActive(true);
				A03_Skirt.SetActive(false);
                txA = txA03a;
                txN = txA03N;
                break;
            // Any id without a case gets the txA00 texture, no normal map, and no shoulder pads or
            // skirt.
            default:
                A03_ShoulderPads.SetActive(false);
                A03_Skirt.SetActive(false);
                txA = txA00;
                txN = null;
                break;

        }

        A03.renderer.material.SetTexture("_MainTex", txA);
        A03.renderer.material.SetTexture("_BumpMap", txN);
        A03_ShoulderPads.renderer.material.SetTexture("_MainTex", txA);
        A03_ShoulderPads.renderer.material.SetTexture("_BumpMap", txN);
        A03_Skirt.renderer.material.SetTexture("_MainTex", txA);
        A03_Skirt.renderer.material.SetTexture("_BumpMap", txN);


        addLifeA = 0;
        ignoreTrapA = 0;
        ignoreMonsterA = 0;
        // Armor bonuses: 1 gives +1 life; 2 gives ignoreMonsterA 5; 3 gives ignoreMonsterA 5 and
        // +2 life; 4 gives ignoreTrapA 10 and +2 life; 5 gives ignoreTrapA 10 and +3 life.
        if(armorUnlocked[armorID]>0){
            armorIDLastAvailable= armorID;
            Save("armorID", armorID);
            switch (id)
            {
                case 1:
                    addLifeA = 1;
                    break;
                case 2:
                    ignoreMonsterA = 5;
                    break;
                case 3:
                    ignoreMonsterA = 5;
                    addLifeA = 2;
                    break;
                case 4:
                    ignoreTrapA = 10;
                    addLifeA = 2;
                    break;
                case 5:
                    ignoreTrapA = 10;
                    addLifeA = 3;
                    break;
                
                default:
                    break;

            }

        }

    }

    /// <summary>
    /// The wrap uses weapon.Length (4), so -1 becomes 3 and 4 becomes 0. Only the chosen weapon
    /// object stays active; its bonus and save apply only when it is unlocked, and of the listed
    /// cases only weapon 3 gives a bonus (+1 life).
    /// </summary>
    public void WeaponActualize(int id)
    {
        for (int i = 0; i < weapon.Length; i++)
        {
            weapon[i].SetActive(false);
        }
        if (id < 0)
        {
            id = weapon.Length-1;
        }
        if (id > weapon.Length-1)
        {
            id = 0;
        }
        weaponID = id;
        weapon[weaponID].SetActive(true);


        addLifeW =0;
        ignoreTrapW=0;
        ignoreMonsterW=0;   
        if(weaponUnlocked[weaponID]>0){
            
            weaponIDLastAvailable=weaponID;
            
            Save("weaponID", weaponID);
            switch(id)
            {
                case 1:
                    break;
                case 2:
                    break;
                case 3:             
                    addLifeW=1;
                    break;
                
            }
        }
        
        

    }

    /// <summary>
    /// zRepo holds idle segments and z the active ones in front-to-back order; mRepo holds monster
    /// templates and m the live clones in spawn order, so the last entry of m is the farthest away.
    /// </summary>
    public List<GameObject> zRepo;
    public List<GameObject> mRepo;
    public List<GameObject> z;
    public List<GameObject> m;



    /// <summary>
    /// Places the new clone dist units beyond the farthest live monster, or at absolute z dist when
    /// none exist; for example, the last at z 12 with dist 22 gives z 34. The 180° turn about y
    /// makes it face the player.
    /// </summary>
    void AddMonster(int dist)
    {
        Vector3 loc = new Vector3(0, 0, dist);
        if (m.Count > 0)
        {
            loc = m[m.Count - 1].transform.position + new Vector3(0, 0, dist);
        }

        m.Add(Instantiate(mRepo[Random.Range(0, mRepo.Count)], loc, Quaternion.identity) as GameObject);
        m[m.Count - 1].transform.eulerAngles = new Vector3(0, 180, 0);
    }

    /// <summary>
    /// Moves a random idle segment to the end of the chain, 10 units past the previous one, or 10
    /// past the start zone when it is first; zRepo must not be empty.
    /// </summary>
    void AddZElement()
    {
        int i = Random.Range(0, zRepo.Count);
        z.Add(zRepo[i]);
        zRepo.RemoveAt(i);
        if (z.Count < 2)
        {
            z[0].transform.position = goStartZone.transform.position + new Vector3(0, 0, 10);
        }
        else
        {
            z[z.Count - 1].transform.position = z[z.Count - 2].transform.position + new Vector3(0, 0, 10);
        }
    }

    /// <summary>
    /// Adds an upward force of 200 to the player's rigidbody and slows the run animation to 0.4
    /// while airborne; Grounded clears the flag and restores speed 1.
    /// </summary>
    public void Jump()
    {
        jump++;
        chStateJumping = true;
        goPlayer.rigidbody.AddForce(0, 200, 0);
        goPlayer.animation["1HCombatRunFStatic"].speed = 0.4f;
       
    }

    public void Grounded()
    {
        chStateJumping = false;
        goPlayer.animation["1HCombatRunFStatic"].speed = 1;
    }

    /// <summary>
    /// The heart effect is restarted on each hit, and reaching 0 life calls Death.
    /// </summary>
    public void Damage()
    { 
        upScaleHeart = 2;
        life--;               
        if (life < 1)
        {
            Death();
        }
    }

    /// <summary>
    /// Only heals below lifeDefault, and each heal consumes one potion and saves the new count.
    /// </summary>
    public void Heal()
    {
        if (life < lifeDefault)
        {
            potion--;
            Save("potion", potion);
            upScaleHeart = 2;
            life++;
        }
    }


    /// <summary>
    /// Unless a level was already unlocked this run, the next level unlocks when totalRuns &gt;
    /// unlockedCharacter × 20, or else when distance &gt; unlockedCharacter × 30. For example, at
    /// level 2, 41 runs unlock level 3, and so does a distance of 61 with 30 runs. At level 0, any
    /// finished run qualifies, since StartGame has already counted it.
    /// </summary>
    public void Death()
    {
        chStateDead = true;
        goPlayer.animation["1HDeathA"].speed = 1;        
        goPlayer.animation.Play("1HDeathA");
        goPlayer.animation["1HDeathA"].speed = 1;

        //SET GLOBAL UNLOCK
        if(unlockedCharacterRecent<1)
        {
            if(totalRuns > unlockedCharacter*20)
            {
                unlockedCharacterRecent = unlockedCharacter + 1;
            }
            if (unlockedCharacterRecent < 1)
            {
                if(distance>unlockedCharacter*30)
                {
                    unlockedCharacterRecent = unlockedCharacter + 1;
                }
            }

            
            if (unlockedCharacterRecent> unlockedCharacter)
            {
                unlockedCharacter = unlockedCharacterRecent;
                Save("unlockedCharacter", unlockedCharacter);
            }
              
        }

        // The kills of the run are added to the lifetime total here; Resurrection subtracts them
        // again, so a resurrected run is counted only once, at its final death.
        totalKills+=kills;
        Save("totalKills", totalKills);
        
        
        // Scores are reported only when signed in; the distance is truncated to an int.
        if (Social.localUser.authenticated)
        {
            Social.ReportScore((int)distance,"LEADERBOARD_DISTANCE_ID",(bool success) => {});
            Social.ReportScore(totalKills, "LEADERBOARD_KILLS_ID", (bool success) => {});
        }

    }

    /// <summary>
    /// Undoes the kill total added by Death (for example, 5 kills, then 3 more after resurrecting,
    /// gives +8 at the next death). It restores 1 life, shows an effect for 1 s, and queues the run
    /// animation after the death animation; FixedUpdate ramps runSpeed back up.
    /// </summary>
    public void Resurrection()
    {
        totalKills-=kills;

        life = 1;
        psResurrection = Instantiate(Resources.Load("psResurrection"), goPlayer.transform.position + new Vector3(0.5f, 1, 0), Quaternion.identity) as GameObject;
        Destroy(psResurrection, 1);
        chStateDead = false;
        timeResurrectionStart = Time.time;

        goPlayer.animation.CrossFadeQueued("1HCombatRunFStatic");
    }

    /// <summary>
    /// chStateAttacking blocks new attacks from Update until FixedUpdate clears it 0.75 s after
    /// timeAttackStart.
    /// </summary>
    public void Attack()
    {
        attack++;
        chStateAttacking = true;
        goPlayer.animation.Play("1HAttack");
        timeAttackStart = Time.time;
    }

    /// <summary>
    /// The kill is counted even when o is not in m; only a tracked clone is destroyed and removed.
    /// The loop keeps the last matching index.
    /// </summary>
    public void Kill(GameObject o)
    {
        upScaleSkull = 2;

        psKill = Instantiate(Resources.Load("psSkillAttack2"), o.transform.position + new Vector3(0.5f, 1, 0), Quaternion.identity) as GameObject;
        Destroy(psKill, 0.5f);
        kills++;

        int id = -1;
        for (int i = 0; i < m.Count; i++)
        {
            if (m[i] == o)
            {
                id = i;
            }
        }
        if (id > -1)
        {
            Destroy(o);
            m.RemoveAt(id);
        }
    }

    /// <summary>
    /// Touches count only in menuState 1 and only in the bottom half of the screen. Screen.width /
    /// 16 is integer division, so a width of 1000 gives a left jump zone below x 248 and a right
    /// attack zone above x 744. The key checks below work in any menuState.
    /// </summary>
    private void Update()
    {
        if (menuState == 1)
        {
            for (var i = 0; i < Input.touchCount; ++i)
            {
                Touch touch = Input.GetTouch(i);

                if (touch.phase == TouchPhase.Began)
                {

                    //if screen down
                    if (touch.position.y / Screen.height < 0.5)
                    {
                        if (touch.position.x < Screen.width / 16 * 4)//left
                        {
                            if (!chStateJumping)
                            {
                                Jump();
                            }
                        }
                    }

                    //if screen down
                    if (touch.position.y / Screen.height < 0.5)
                    {
                        if (touch.position.x > Screen.width / 16 * 12)//right
                        {
                            if (!chStateAttacking)
                            {
                                Attack();
                            }
                        }
                    }
                }
            }
        }

        if (Input.GetKeyDown("up"))
        {
            if (!chStateJumping)
            {
                Jump();
            }
        }

        if (Input.GetKeyDown("space"))
        {
            if (!chStateAttacking)
            {
                Attack();
            }
        }
    }

    /// <summary>
    /// Credits the store inventory first and then refreshes the cached balances, so soomlaGolds
    /// matches the store afterwards.
    /// </summary>
    public void GiveGold(int value)
    {
        StoreInventory.GiveItem("gold", value);
        SoomlaUpdate();
    }

    public void GiveCredit(int value)
    {
        StoreInventory.GiveItem("credit", value);
        SoomlaUpdate();
    }

    public void SoomlaUpdate()
    {

        soomlaCredits = soomlaCredit.GetBalance();
        soomlaGolds = soomlaGold.GetBalance();
               
    }

    /// <summary>
    /// Raises alpha from 0 by 0.02 per OnGUI call; it passes 1.0 after 51 calls, when OnGUI runs
    /// the pending restart or menu reset.
    /// </summary>
    public void FadeOutStart()
    {
       
        fadeOut = true;
        alpha = 0;
        fadeDir = 1.0f;
    }

    /// <summary>
    /// Starting at 1.1 keeps the overlay fully opaque for the first 5 calls; it drops below 0.01
    /// after 55 calls. OnGUI can run more than once per frame, so these counts are per call, not
    /// per frame.
    /// </summary>
    public void FadeInStart()
    {
        
        fadeIn = true;
        alpha = 1.1f;
        fadeDir = -1.0f;        
    }


    /// <summary>
    /// The heart and skull scales decay here. In menu states the camera eases toward its target
    /// pose by a factor of fixedDeltaTime per step.
    /// </summary>
    void FixedUpdate()
    {
        if (upScaleHeart > 1)
        {
            upScaleHeart -= 0.03f;
        }
        if (upScaleSkull > 1)
        {
            upScaleSkull -= 0.03f;
        }

        if ((menuState == 0) || (menuState == 5) || (menuState == 6))
        {
            MainCam.transform.position = Vector3.Lerp(MainCam.transform.position, MenuCam.transform.position, Time.fixedDeltaTime * 1);
            MainCam.transform.eulerAngles = new Vector3(
                Mathf.LerpAngle(MainCam.transform.eulerAngles.x, MenuCam.transform.eulerAngles.x, Time.fixedDeltaTime * 1),
                Mathf.LerpAngle(MainCam.transform.eulerAngles.y, MenuCam.transform.eulerAngles.y, Time.fixedDeltaTime * 1),
                Mathf.LerpAngle(MainCam.transform.eulerAngles.z, MenuCam.transform.eulerAngles.z, Time.fixedDeltaTime * 1)
                );
        }
        if (menuState == 3)
        {
            MainCam.transform.position = Vector3.Lerp(MainCam.transform.position, FaceCam.transform.position, Time.fixedDeltaTime * 1);
            MainCam.transform.eulerAngles = new Vector3(
                Mathf.LerpAngle(MainCam.transform.eulerAngles.x, FaceCam.transform.eulerAngles.x, Time.fixedDeltaTime * 1),
                Mathf.LerpAngle(MainCam.transform.eulerAngles.y, FaceCam.transform.eulerAngles.y, Time.fixedDeltaTime * 1),
                Mathf.LerpAngle(MainCam.transform.eulerAngles.z, FaceCam.transform.eulerAngles.z, Time.fixedDeltaTime * 1)
                );
            
        }
        if (menuState == 4)
        {
            MainCam.transform.position = Vector3.Lerp(MainCam.transform.position, WeaponCam.transform.position, Time.fixedDeltaTime * 1);
            MainCam.transform.eulerAngles = new Vector3(
                Mathf.LerpAngle(MainCam.transform.eulerAngles.x, WeaponCam.transform.eulerAngles.x, Time.fixedDeltaTime * 1),
                Mathf.LerpAngle(MainCam.transform.eulerAngles.y, WeaponCam.transform.eulerAngles.y, Time.fixedDeltaTime * 1),
                Mathf.LerpAngle(MainCam.transform.eulerAngles.z, WeaponCam.transform.eulerAngles.z, Time.fixedDeltaTime * 1)
                );
        }

        if (menuState == 1)
        {
            // A worked drain: collectedGold 12 pays one gold when it reaches 10 and is then used
            // up two steps later.
            if (collectedGold > 0)
            {
                if (collectedGold % 10 == 0)
                {
                    GiveGold(1);
                }
                collectedGold--;
            }

            // The lerp factor grows with time since StartGame, for example 0.1 after 5 s, and
            // reaches 1 after 50 s, so the camera settles into the game pose.
            MainCam.transform.position = Vector3.Lerp(MainCam.transform.position, GameCam.transform.position, (Time.time - cameraAnimStart) * 2 / 100);
            // While jumping, pitch follows the player's height: at y 0.5 it eases toward -10°, and
            // the rates are 2.5 times faster than normal.
            if (chStateJumping)
            {
                MainCam.transform.eulerAngles = new Vector3(
                    Mathf.LerpAngle(MainCam.transform.eulerAngles.x, -goPlayer.transform.position.y * 20, Time.fixedDeltaTime * 1 * 2.5f),
                    Mathf.LerpAngle(MainCam.transform.eulerAngles.y, GameCam.transform.eulerAngles.y, Time.fixedDeltaTime * 1 * 2.5f),
                    Mathf.LerpAngle(MainCam.transform.eulerAngles.z, GameCam.transform.eulerAngles.z, Time.fixedDeltaTime * 1 * 2.5f)
                );
            }
            else
            {
                MainCam.transform.eulerAngles = new Vector3(
                            Mathf.LerpAngle(MainCam.transform.eulerAngles.x, GameCam.transform.eulerAngles.x, Time.fixedDeltaTime * 1),
                            Mathf.LerpAngle(MainCam.transform.eulerAngles.y, GameCam.transform.eulerAngles.y, Time.fixedDeltaTime * 1),
                            Mathf.LerpAngle(MainCam.transform.eulerAngles.z, GameCam.transform.eulerAngles.z, Time.fixedDeltaTime * 1)
                            );
            }
            MainCam.fieldOfView = Mathf.Lerp(MainCam.fieldOfView, GameCam.fieldOfView, (Time.time - cameraAnimStart) * 2 / 100);

            // runSpeed changes by 0.001 per step, so going from 0 to runSpeedDefault 0.1, or back
            // down after death, takes about 100 steps.
            if (chStateDead)
            {
                if (runSpeed > 0)
                {
                    runSpeed -= 0.001f;
                }
                else
                {
                    runSpeed = 0;
                }
            }
            else
            {
                if (runSpeed < runSpeedDefault)
                {
                    runSpeed += 0.001f;
                }
                else
                {
                    runSpeed = runSpeedDefault;
                }
            }

            if (chStateAttacking && timeAttackStart + 0.75f < Time.time)
            {
                chStateAttacking = false;

            }

            distance += runSpeed;
            // The start zone scrolls until z reaches -20 and is then switched off once; Reset
            // moves it back and activates it again.
            if (goStartZone.transform.position.z > -20)
            {
                goStartZone.transform.position = new Vector3(0, 0, goStartZone.transform.position.z - runSpeed);
            }
            else if (goStartZone.activeSelf)
            {
                goStartZone.SetActive(false);
            }

            // Segments stop moving at z -30; once the front one passes -30 it goes back to zRepo
            // and a new one is appended, which keeps the active count constant. At most one
            // segment is recycled per step.
            if (z.Count > 0)
            {
                for (int i = 0; i < z.Count; i++)
                {
                    if (z[i].transform.position.z > -30)
                    {
                        z[i].transform.position = new Vector3(0, 0, z[i].transform.position.z - runSpeed);
                    }
                }
                if (z[0].transform.position.z < -30)
                {
                    zRepo.Add(z[0]);
                    z.RemoveAt(0);
                    AddZElement();

                }
            }

            if (m.Count > 0)
            {

                // Random.Range with ints excludes the upper bound, so a new monster appears 20 to
                // 24 units beyond the farthest one once that monster has come closer than z 15.
                if (m[m.Count - 1].transform.position.z < 15)
                {
                    AddMonster(Random.Range(20, 25));

                }

                for (int i = 0; i < m.Count; i++)
                {
                    if (m[i].transform.position.z > -30)
                    {
                        m[i].transform.position = new Vector3(0, 0, m[i].transform.position.z - runSpeed);
                        if (!chStateDead)
                        {
                            // Instantiate names clones after their template with "(Clone)"
                            // appended; goblins and golems close in an extra 0.02 or 0.04 per step
                            // while the player is alive.
                            if (m[i].name == "GOBLIN(Clone)")
                            {
                                m[i].transform.position -= new Vector3(0, 0, 0.02f);
                            }
                             if(m[i].name == "Golem(Clone)")
                                {
                                m[i].transform.position -= new Vector3(0, 0, 0.04f);
                            }
                            
                        }
                    }

                    // This checks the oldest monster, not m[i], inside the loop. Each one taken out
                    // is destroyed, and i steps back so the monster shifted into its place still moves.
                    if (m[0].transform.position.z < -10)
                    {
                        goToDestroy = m[0];
                        m.RemoveAt(0);
                        Destroy(goToDestroy);
                        i--;
                    }
                }
            }
            else
            {
                // With no live monsters, one spawns at an absolute z of 20 to 24.
                AddMonster(Random.Range(20, 25));
            }

            if (goToDestroy != null)
            {
                Destroy(goToDestroy);
            }


        }


    }


    public GUISkin gsk;


    public AudioSource audioSource;


    GUIStyle myStyle;
    public Font fn;
    public GUIStyle customButton;
    public GUIStyle customLabel;
    public GUIStyle customBox;
    public GUIStyle customTextfield;


    
    int sW = 0;    int sH = 0;
    float sX = 0;  float sY = 0;

    float cardWidth;
    float cardHeight;



    public bool fadeIn = false;
    public bool fadeOut = false;
    public bool fadeOutAndRestart = false;

    Texture2D white;
    Texture2D black;

    public Texture2D ui_sale15;
    public Texture2D ui_sale40;
    public Texture2D ui_sale50;
    public Texture2D ui_sale80;
    

    public float alpha = 1.1f;
    public float fadeDir = -1.0f;

    float fadeSpeed = 0.02f;
    int drawDepth = -1000;

    Color tr = new Color(0.0f, 0.0f, 0.0f, 0.0f);



    Rect r;

/// <summary>
/// Layout uses a 16 × 8 grid of the current screen (sX, sY), and fonts are 5% of screen height; the
/// styles are rebuilt on each call. The fade overlay is drawn after the store buttons, so it covers
/// them.
/// </summary>
void OnGUI()
{
        GUI.skin = gsk;
        GUIStyle myStyle = new GUIStyle();

        sW = Screen.width;
        sH = Screen.height;
        sX = sW / 16.0f;
        sY = sH / 8.0f;
        cardWidth = sW / 6.0f;
        cardHeight = sY * 2.5f;

        customButton = new GUIStyle("button");
        customBox = new GUIStyle("box");
        customTextfield = new GUIStyle("textfield");
        customLabel = new GUIStyle("label");

        customLabel.font = fn;
        customBox.font = fn;
        customButton.font = fn;
        customTextfield.font = fn;

        customLabel.wordWrap = true;
        customButton.fontSize = (int)(sH * 0.05f);
        customButton.alignment = TextAnchor.MiddleCenter;
        customBox.fontSize = (int)(sH * 0.05f);
        customBox.alignment = TextAnchor.MiddleCenter;
        customLabel.fontSize = (int)(sH * 0.05f);
        customBox.wordWrap = true;




        // Each button asks the store to buy one item id; exceptions are swallowed, and balances
        // update through onMarketPurchase. The sale badges are drawn beside some of the buttons.
        if (menuState == 7)
        {

            r = new Rect(sX * 1, sY * 1, sX * 4, sY * 1);
            if (GUI.Button(r, "25 gem", customButton))
            {
                try
                {
                    StoreInventory.BuyItem("credit_pack_1");
                }
                catch { }
            }
            r = new Rect(sX * 6, sY * 1, sX * 4, sY * 1);
            if (GUI.Button(r, "100 gold", customButton))
            {
                try
                {
                       StoreInventory.BuyItem("gold_pack_1");
                }
                catch { }
            }

            r = new Rect(sX * 1, sY * 2.25f, sX * 4, sY * 1);
            if (GUI.Button(r, "150 gem", customButton))
            {
                try
                {
                    StoreInventory.BuyItem("credit_pack_2");
                }
                catch { }
            }
            GUI.color = Color.white;
            r = new Rect(sX * 4.25f, sY * 2, sX * 1, sY * 1);
            GUI.DrawTexture(r, ui_sale15, ScaleMode.StretchToFill);


            r = new Rect(sX *6, sY * 2.25f, sX * 4, sY * 1);
            if (GUI.Button(r, "1000 gold", customButton))
            {
                try
                {
                     StoreInventory.BuyItem("gold_pack_2");
                }
                catch { }
            }
            GUI.color = Color.white;
            r = new Rect(sX * 9.25f, sY * 2, sX * 1, sY * 1);
            GUI.DrawTexture(r, ui_sale50, ScaleMode.StretchToFill);



            r = new Rect(sX *1 , sY * 3.5f, sX * 4, sY * 1);
            if (GUI.Button(r, "850 gem", customButton))
            {
                try
                {
                    StoreInventory.BuyItem("credit_pack_3");
                }
                catch { }
            }
            GUI.color = Color.white;
            r = new Rect(sX * 4.25f, sY * 3.25f, sX * 1.5f, sY * 1.5f);
            GUI.DrawTexture(r, ui_sale40, ScaleMode.StretchToFill);

            r = new Rect(sX * 6, sY * 3.5f, sX * 4, sY * 1);
            if (GUI.Button(r, "10000 gold", customButton))
            {
                try
                {
                    StoreInventory.BuyItem("gold_pack_3");
                }
                catch { }
            }
            GUI.color = Color.white;
            r = new Rect(sX * 9.25f, sY * 3.25f, sX * 1.5f, sY * 1.5f);
            GUI.DrawTexture(r, ui_sale80, ScaleMode.StretchToFill);

          
            
        }




        if (fadeIn == true)
        {
            // The white texture is tinted black with the current alpha to cover the whole screen.
            GUI.color = new Color(0.0f,0.0f,0.0f,alpha);
            GUI.DrawTexture(new Rect(0, 0, sW, sH), white); //cover all the screen,
            alpha += fadeDir * fadeSpeed;
            if (alpha < 0.01f)
            {
                fadeIn = false;
            }
        }

        if (fadeOut == true)
        {
            GUI.color = new Color(0.0f, 0.0f, 0.0f, alpha);
            GUI.DrawTexture(new Rect(0, 0, sW, sH), white); //cover all the screen,
            alpha += fadeDir * fadeSpeed;
            // When the fade-out completes, the chosen follow-up runs and a fade-in starts from
            // 1.1, so the change happens under a fully black screen.
            if (alpha > 1.0f)
            {
                if (fadeOutRestart)
                {
                    fadeOutRestart = false;
                    Reset();
                    StartGame();
                }

                if (fadeOutMainMenu)
                {
                    fadeOutMainMenu = false;
                    MenuReset();
                }

                fadeOut = false;
                FadeInStart();
            }
        }





    }


}
