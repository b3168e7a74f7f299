/*
 * Runs an in-game store screen drawn with Unity's immediate-mode GUI, where the player spends
 * coins to unlock and upgrade guns, melee weapons and armor, and to buy ammo and health kits.
 * OnEnable loads saved coins, unlock flags, ammo and levels from GameData, derives prices and
 * stats in papulateData, and builds every gui_button, gui_bar and style. Update polls the
 * interactive buttons, which report clicks by name to onClick, while OnGUI draws the tab and page
 * chosen by mTabNumber and mPageNumber. Each purchase updates the local fields, writes the same
 * change to GameData, then reruns papulateData so the next frame shows the new prices and bars.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Implements gui_button.ButtonClickEventListner, so every button built with this as its listener
/// reports clicks to onClick using the name string given when it was constructed.
/// </summary>
public class store_uiScript : MonoBehaviour, gui_button.ButtonClickEventListner {

	/**
	 * sound effects
	 */  
	public AudioClip pickupSound; // Drag in the coin sound
	/// <summary>
	/// Both clips play through the AudioSource on this GameObject, and only when the clip is
	/// assigned and GameData.isSound is true; pickupSound follows a successful purchase and
	/// fullSound a refused one.
	/// </summary>
	public AudioClip fullSound; // Drag in the cash full sound
	/**
	 * equipment usage
	 */ 
    private bool m1911_equipped = true; 
	/// <summary>
	/// LoadData overwrites these flags from GameData.UnlockedWeapon. They decide whether a page
	/// shows the locked (_l) or normal picture and which of unlock, upgrade and ammo is enabled.
	/// They also decide whether papulateData charges the base price or the upgrade price.
	/// </summary>
	private bool m4_equipped; 
	private bool katana_equipped; 
	private bool knife_equipped; 
    private bool sniper_equipped; 
    private bool AK47_equipped; 
    private bool shotgun_equipped; 
    private bool mp5_equipped;
	private bool armor_equipped;
	
	/**
	 * upgrade
	 */ 
	private int m4_upgrade_lvl; 
	/// <summary>
	/// A purchase raises a level only while it is below 5, and at 5 the price label shows FULL.
	/// papulateData scales stats from these values, which LoadData reads from GameData.WeaponLevel
	/// for every item except armor, which it sets to 4.
	/// </summary>
	private int m1911_upgrade_lvl; 
	private int katana_upgrade_lvl; 
	private int knife_upgrade_lvl; 
    private int sniper_upgrade_lvl; 
    private int AK47_upgrade_lvl; 
    private int shotgun_upgrade_lvl; 
    private int mp5_upgrade_lvl;
	private int armor_upgrade_lvl=4;
	
	/**
	 * Ammo
	 */
	private int ammo_m4_count; 
	/// <summary>
	/// These are local copies of the stock held in GameData. Each ammo purchase adds its pack size
	/// here and passes the same amount to GameData.setAmmo, so the on-screen count and the saved
	/// count move together until the next LoadData.
	/// </summary>
	private int ammo_m19_count; 
	/// <summary>
	/// Shown on the health page as +n. Each medikit purchase raises it by one, and it has no upper
	/// limit.
	/// </summary>
	private int health_count; 
	private int ammo_sniper_count; 
    private int ammo_ak47_count; 
    private int ammo_shotgun_count; 
    private int ammo_mp5_count; 
	
	/**
	 * COIN
	 */
	private int mUserCoins = 99890000;
	/// <summary>
	/// Gates the print lines in the purchase handler. LoadData sets it to false on every enable.
	/// </summary>
	private bool printMsgs = true;
	
	/** equipment price*/
	private int m4_price = 600; 
	/// <summary>
	/// papulateData replaces these starting prices, and OnEnable reaches papulateData through
	/// LoadData before any page is drawn, so the initial values here are never displayed.
	/// </summary>
	private int m1911_price = 150; 
	private int katana_price = 100; 
	private int knife_price = 50; 
	private int sniper_price = 800; 
	private int AK47_price = 500; 
	private int shotgun_price = 300; 
	private int mp5_price= 400; 
    /// <summary>
    /// papulateData resets the ammo and health prices to these same constants on every call, so
    /// changing an initializer here alone has no lasting effect.
    /// </summary>
    private int ammo_m4_price = 90;
    private int ammo_m19_price = 30;
    private int health_price =110;
    private int food_n_water_price = 120;
    private int ammo_sniper_price = 150;
    private int ammo_ak47_price = 120;
    private int ammo_shotgun_price = 100;
    private int ammo_mp5_price = 90;
	private int armor_price = 500;
	
	/** flags */
    private int mPageNumber = 1;
    private int mTabNumber = 1;
	private GUIStyle itemLabelStyle;
    /// <summary>
    /// The skin must hold at least seven entries in customStyles, because OnEnable copies indices
    /// 0, 1, 2 and 6.
    /// </summary>
    public GUISkin mSkin;
	private GUIStyle style;
	private GUIStyle moneyLabelStyle;
	private GUIStyle messageLabelStyle;
	//[new] use item 
	private int m4_bulletsPerClip=30;
    private int m4_maxAmmo = 1000;
    private int m4_damage = 35;
    private float m4_range = 100;
    private float m4_fireRate = .101f;
    private int AK47_bulletsPerClip = 30;
    private int AK47_maxAmmo = 1000;
    private int AK47_damage = 30;
    private float AK47_range = 100;
    private float AK47_fireRate = .101f;
    private int mp5_bulletsPerClip = 30;
    private int mp5_maxAmmo = 1000;
    private int mp5_damage = 27;
    private float mp5_range = 100;
    private float mp5_fireRate = .097f;
    private int sniper_bulletsPerClip = 10;
    private int sniper_maxAmmo = 500;
    private int sniper_damage = 200;
    private float sniper_range = 300;
    private float sniper_fireRate = .175f;
    private int shotgun_bulletsPerClip = 7;
    private int shotgun_maxAmmo = 999;
    private int shotgun_damage = 30;
    private float shotgun_range = 100;
    private float shotgun_fireRate = 1.0f;
    private int m19_bulletsPerClip = 15;
    private int m19_maxAmmo = 500;
    private int m19_damage = 20;
    private float m19_range = 75;
    private float m19_fireRate = .097f;

    private int katana_damage = 100;
    private float katana_fireRate = 0.575f;

    private int knife_damage = 35;
    private float knife_fireRate = 0.575f;

    /// <summary>
    /// Drives the armor page's critical bar and percentage label. Its base of 100 matches the
    /// maximum passed to barValues there.
    /// </summary>
    private int armor_damage = 100;

    
	/** 
	 * TEXTURE
	 */  
	public Texture2D bg_tab1_tx;
	/// <summary>
	/// Textures ending in _p_ are the pressed images passed as the second texture to interactive
	/// buttons. Those ending in _l_ are locked pictures shown until an item is owned.
	/// </summary>
	public Texture2D bg_free_coin_tx;
	public Texture2D bg_tab2_tx;
	public Texture2D bg_tab3_tx;

    public Texture2D bg_money_tx;
    public Texture2D icon_money_tx;
    public Texture2D free_coin_button_tx;
    public Texture2D free_coin_button_p_tx;

    public Texture2D btn_back_tx;
    public Texture2D btn_back_p_tx;
    public Texture2D btn_play_tx;
    public Texture2D btn_play_p_tx;
    public Texture2D btn_next_p_tx;
    public Texture2D btn_next_tx;
    public Texture2D btn_prev_p_tx;
    public Texture2D btn_prev_tx;

    public Texture2D tab_button_guns_tx;
    public Texture2D tab_button_melee_tx;
    public Texture2D tab_button_supply_tx;
    public Texture2D tab_button_guns_p_tx;
    public Texture2D tab_button_melee_p_tx;
    public Texture2D tab_button_supply_p_tx;

    public Texture2D watch_button_tx;
    public Texture2D cancel_button_tx;
    public Texture2D watch_button_p_tx;
    public Texture2D cancel_button_p_tx;

    public Texture2D btn_unlock_tx;
    public Texture2D btn_ammo_tx;
    public Texture2D btn_unlock_p_tx;
    public Texture2D btn_ammo_p_tx;
    public Texture2D btn_upgrade_tx;
    public Texture2D btn_upgrade_p_tx;
    public Texture2D text_price_tx;
    public Texture2D text_critical_tx;
    public Texture2D text_ammo_tx;
    public Texture2D text_range_tx;
    public Texture2D text_firerate_tx;
    public Texture2D text_clip_tx;

    public Texture2D sniper_tx;
    public Texture2D AK47_tx;
    public Texture2D shotgun_tx;
    public Texture2D mp5_tx;
    public Texture2D m4_tx;
    public Texture2D m1911_tx;

    public Texture2D katana_tx;

    public Texture2D knife_tx;
    public Texture2D health_tx;
    public Texture2D armor_tx;
    public Texture2D grenade_tx;
    public Texture2D food_tx;
    public Texture2D water_tx;

    public Texture2D icon_critical_tx;
    public Texture2D icon_ammo_tx;
    public Texture2D icon_range_tx;
    public Texture2D icon_clip_tx;
    public Texture2D icon_firerate_tx;

    /// <summary>
    /// Each locked texture is drawn with the same Rect as its unlocked counterpart, so the two
    /// pictures swap in place when ownership changes.
    /// </summary>
    public Texture2D sniper_l_tx;
    public Texture2D AK47_l_tx;
    public Texture2D shotgun_l_tx;
    public Texture2D mp5_l_tx;
    public Texture2D m4_l_tx;
    public Texture2D m1911_l_tx;

    public Texture2D katana_l_tx;

    public Texture2D knife_l_tx;
    public Texture2D health_l_tx;
    public Texture2D armor_l_tx;
    public Texture2D grenade_l_tx;
    public Texture2D food_l_tx;
    public Texture2D water_l_tx;

    /// <summary>
    /// OnEnable hands all six bar textures, in order, to every gui_bar. DrawBar later passes the
    /// integer from barValues to gui_bar.DrawTexture.
    /// </summary>
    public Texture2D bar_0_tx;
    public Texture2D bar_1_tx;
    public Texture2D bar_2_tx;
    public Texture2D bar_3_tx;
    public Texture2D bar_4_tx;
    public Texture2D bar_5_tx;
 
	/**
	 * gui button
	 */
	private gui_button bg_tab1;
	/// <summary>
	/// Buttons built with only a texture, Rect and name are just drawn. Buttons also given a
	/// pressed texture and this as listener are polled in Update and can raise onClick.
	/// </summary>
	private gui_button bg_tab2;
	private gui_button bg_tab3;
	private gui_button bg_free_coin;

    private gui_button btn_back;
    private gui_button btn_back_p;
    private gui_button btn_play;
    private gui_button btn_play_p;
    private gui_button btn_next_p;
    private gui_button btn_next;
    private gui_button btn_prev_p;
    private gui_button btn_prev;

    private gui_button tab_button_guns;
    private gui_button tab_button_melee;
    private gui_button tab_button_supply;
    private gui_button bg_money;
    private gui_button icon_money;
    private gui_button free_coin_button;

    private gui_button watch_button;
    private gui_button cancel_button;
    /// <summary>
    /// btn_unlock and btn_upgrade share btn_unlock_rect and the click name btn_buy, so whichever
    /// one is enabled leads to the same purchase branch. The draw methods set their isDisabled
    /// flags on every frame.
    /// </summary>
    private gui_button btn_unlock;
    private gui_button btn_upgrade;
    private gui_button btn_ammo;
    private gui_button icon_critical;
    private gui_button icon_ammo;
    private gui_button icon_range;
    private gui_button icon_clip;
    private gui_button icon_firerate;
    private gui_button text_price;
    private gui_button text_critical;
    private gui_button text_ammo;
    private gui_button text_range;
    private gui_button text_firerate;
    private gui_button text_clip;

    private gui_button sniper;
    private gui_button AK47;
    private gui_button shotgun;
    private gui_button m4;
    private gui_button m1911;
    private gui_button mp5;
    private gui_button katana;
    private gui_button knife;
    private gui_button health;
    private gui_button food;
    private gui_button water;
    private gui_button armor;
    private gui_button grenade;

    private gui_button sniper_l;
    private gui_button AK47_l;
    private gui_button shotgun_l;
    private gui_button m4_l;
    private gui_button m1911_l;
    private gui_button mp5_l;
    private gui_button katana_l;
    private gui_button knife_l;
    private gui_button health_l;
    private gui_button food_l;
    private gui_button water_l;
    private gui_button armor_l;
    private gui_button grenade_l;
 
    /// <summary>
    /// Only the critical and firerate bars are used outside the guns tab: the melee pages draw both
    /// and the armor page draws the critical bar.
    /// </summary>
    private gui_bar bar_critical;
    private gui_bar bar_firerate;
    private gui_bar bar_clip;
    private gui_bar bar_range;
    private gui_bar bar_ammo;

    /**
     * for free coin
     */
    private bool displayMessage = false;
    /// <summary>
    /// The current text for the timed message label, overwritten by each GuiDisplayTimer call.
    /// </summary>
    private String message="Not Enough Cash";
    /// <summary>
    /// The number of seconds a message stays visible before GuiDisplayTimer clears displayMessage.
    /// </summary>
    private float displayTime = 3;
    /// <summary>
    /// While true, OnGUI draws nothing but calls FreeCoins(true). free_coin_button sets it, and
    /// cancel_button or HandelFreeCoin(false) clears it.
    /// </summary>
    private bool isFreeCoin = false;

    /*
     * RECT vallue
     */
    
    private Rect bg_rect = new Rect(0,0,1280,720);
    /// <summary>
    /// Rects are laid out for a 1280 by 720 screen, matching bg_rect. Of the rects in this class,
    /// only the label rects listed in OnEnable pass through CommonMethods.scaleRect.
    /// </summary>
    private Rect tab_button_guns_rect = new Rect(823, 28, 111, 49);
    private Rect tab_button_melee_rect = new Rect(935, 28,111,49);
    private Rect tab_button_supply_rect = new Rect(1047,28,111,49);
	
    private Rect icon_money_rect = new Rect(540,40,61,27);
    private Rect bg_money_rect = new Rect(534,28, 198, 48);
	/// <summary>
	/// This is the money text rect. It is scaled in OnEnable, unlike the bg_money and icon_money
	/// rects drawn around it.
	/// </summary>
	private Rect text_money_rect =new Rect(630, 33, 72, 25);
    private Rect free_coin_button_rect = new Rect(735, 28, 86, 47);

    private Rect btn_back_rect = new Rect(18, 556, 91, 88);
    private Rect btn_play_rect = new Rect(1171, 556, 91, 88);
    private Rect btn_next_rect = new Rect(1172, 296, 94, 94);
    private Rect btn_prev_rect = new Rect(10 , 296, 94, 94);

    /// <summary>
    /// The free-coin dialog background is built from this rect. The watch and cancel buttons below
    /// sit inside its 373 to 911 horizontal span.
    /// </summary>
    private Rect video_dlg_bg_rect = new Rect(373, 208, 538, 303);
    private Rect watch_button_rect = new Rect(468, 443 , 156, 58);
    private Rect cancel_button_rect = new Rect( 658 , 443, 156, 58);

    private Rect btn_unlock_rect = new Rect(655 , 558, 133, 52);
    private Rect btn_ammo_rect = new Rect(795 , 558, 133, 52);
    
    private Rect text_price_rect = new Rect( 204, 411, 60, 27);
    /// <summary>
    /// The val_ rects and the upgrade, ammo price and ammo count rects hold GUI.Label text and are
    /// scaled in OnEnable. The text_ caption rects nearby hold textures and are not scaled.
    /// </summary>
    private Rect val_price_rect = new Rect(380, 410, 80, 31);
    private Rect text_upgrade_lvl_rect = new Rect(760,274, 60,27);
    private Rect text_ammo_price_rect = new Rect(800,530,133,52);
    private Rect text_ammo_count_rect = new Rect(760,300, 60,27);
   

    private Rect icon_critical_rect = new Rect (199, 102, 186, 80);
    private Rect bar_critical_rect = new Rect (200, 184, 184, 43);
    private Rect text_critical_rect = new Rect (204, 443, 94, 27);
    private Rect val_critical_rect = new Rect (380, 442, 49, 27);

    private Rect icon_ammo_rect = new Rect (605, 102, 186, 80);
    private Rect bar_ammo_rect = new Rect (606, 184, 184, 43);
    private Rect text_ammo_rect = new Rect (204, 570, 66, 27);
    private Rect val_ammo_rect = new Rect (380, 570, 41, 27);

    private Rect icon_range_rect = new Rect (400, 242, 186, 80);
    private Rect bar_range_rect = new Rect (401, 324, 184, 43);
    private Rect text_range_rect = new Rect (203, 538, 70, 27);
    private Rect val_range_rect = new Rect (380, 538, 59, 27);

    private Rect icon_clip_rect = new Rect (400, 102, 186, 80);
    private Rect bar_clip_rect = new Rect (401, 184, 184, 43);
    private Rect text_clip_rect = new Rect (204, 507, 97, 27);
    private Rect val_clip_rect = new Rect (380, 507, 26, 27);

    private Rect icon_firerate_rect = new Rect (199, 242, 186, 80);
    private Rect bar_firerate_rect = new Rect (200, 324, 184, 43);
    private Rect text_firerate_rect = new Rect (204, 476, 104, 25);
    private Rect val_firerate_rect = new Rect (380, 475, 80, 27);

    //image position cho image weapon dang khoa
     
    private Rect AK47_rect = new Rect (709, 274, 417, 247);
    private Rect m4_rect = new Rect (707, 274, 419, 253);
    private Rect m1911_rect = new Rect (823, 274, 291, 234);
    private Rect mp5_rect = new Rect (750, 274, 384, 259);
    private Rect shotgun_rect = new Rect ( 654, 274, 467, 265);
    private Rect sniper_rect = new Rect ( 654, 274, 467, 265);

    private Rect katana_rect = new Rect (735 , 274, 376, 190);

    private Rect knife_rect = new Rect (757, 274, 330, 196);
    private Rect health_rect = new Rect (848, 274, 273, 227);
    private Rect armor_rect = new Rect (830, 274, 270, 253);
    private Rect grenade_rect = new Rect (849, 274, 279, 230);
    private Rect food_rect = new Rect (843, 274, 231, 230);
    private Rect water_rect = new Rect (855, 274, 240, 233);

	/// <summary>
	/// FreeCoins sets this object to the value of isFreeCoin, but only on OnGUI calls where
	/// isLoading or isFreeCoin is true.
	/// </summary>
	public GameObject FreeCoinObj;
	
	/// <summary>
	/// The back and play buttons set this after choosing loading.LevelToLoad. While it is true,
	/// OnGUI skips all drawing, and OnEnable clears it at its end.
	/// </summary>
	private bool isLoading = false;
	public Loading loading;

    void Start() {
    }

    /// <summary>
    /// Rebuilds the whole screen each time the object is enabled. It restores the time scale,
    /// reloads saved data, scales the label rects, creates every button, bar and style, shows a
    /// welcome message and starts ads.
    /// </summary>
    void OnEnable() {
		// WaitForSeconds in GuiDisplayTimer counts scaled time, so a time scale left at 0 by an
		// earlier scene would keep messages on screen forever.
		Time.timeScale=1;
		// This must run before the first OnGUI call, because it fills the equipped flags, levels,
		// counts and derived prices that the draw methods read.
		LoadData();
		// scaleRect takes each field by ref, so the scaled rect replaces the stored value in
		// place.
		CommonMethods.scaleRect(ref text_money_rect);
		CommonMethods.scaleRect(ref val_ammo_rect);
		CommonMethods.scaleRect(ref val_clip_rect);
		CommonMethods.scaleRect(ref val_critical_rect);
		CommonMethods.scaleRect(ref val_firerate_rect);
		CommonMethods.scaleRect(ref val_price_rect);
		CommonMethods.scaleRect(ref val_range_rect);
		CommonMethods.scaleRect(ref text_ammo_count_rect);
		CommonMethods.scaleRect(ref text_upgrade_lvl_rect);
		CommonMethods.scaleRect(ref text_ammo_price_rect);

        // The three tab backgrounds cover the full bg_rect and have no listener, so they are only
        // drawn and never polled.
        bg_tab1 = new gui_button(bg_tab1_tx, bg_rect, "bg1");
		bg_tab2 = new gui_button(bg_tab2_tx, bg_rect, "bg2");
		bg_tab3 = new gui_button(bg_tab3_tx, bg_rect, "bg3");
		bg_free_coin = new gui_button(bg_free_coin_tx, video_dlg_bg_rect, "bg_free_coin");


        icon_money = new gui_button(icon_money_tx, icon_money_rect, "icon_money");
        bg_money = new gui_button(bg_money_tx, bg_money_rect, "bg_money");

        // This constructor form takes the normal and pressed textures, a Rect, the click name and
        // this as listener. The name string is what onClick compares against.
        free_coin_button = new gui_button(free_coin_button_tx, free_coin_button_p_tx, free_coin_button_rect, "free_coin_button", this, true);
        tab_button_guns = new gui_button(tab_button_guns_tx, tab_button_guns_p_tx, tab_button_guns_rect, "tab_button_guns", this,true);
        tab_button_melee = new gui_button(tab_button_melee_tx, tab_button_melee_p_tx, tab_button_melee_rect,"tab_button_melee",this, true);
        tab_button_supply = new gui_button(tab_button_supply_tx, tab_button_supply_p_tx, tab_button_supply_rect, "tab_button_supply",this, true);

        watch_button = new gui_button(watch_button_tx, watch_button_p_tx, watch_button_rect, "watch_button", this, true);
        cancel_button = new gui_button(cancel_button_tx, cancel_button_p_tx, cancel_button_rect, "cancel_button", this, true);

		// btn_upgrade reuses btn_unlock_rect and the name btn_buy. Only its pressed and normal
		// textures differ, so the two buttons act as one slot whose picture depends on ownership.
		btn_unlock=new gui_button(btn_unlock_tx, btn_unlock_p_tx, btn_unlock_rect, "btn_buy", this, true);
		btn_upgrade =new gui_button(btn_upgrade_tx, btn_upgrade_p_tx, btn_unlock_rect, "btn_buy", this, true);
		btn_ammo = new gui_button(btn_ammo_tx, btn_ammo_p_tx, btn_ammo_rect, "btn_ammo", this, true);

        icon_critical = new gui_button(icon_critical_tx, icon_critical_rect, "icon_critical");
        icon_ammo = new gui_button(icon_ammo_tx, icon_ammo_rect, "icon_ammo");
        icon_range = new gui_button(icon_range_tx, icon_range_rect, "icon_range");
        icon_clip = new gui_button(icon_clip_tx, icon_clip_rect, "icon_clip");
        icon_firerate = new gui_button(icon_firerate_tx, icon_firerate_rect, "icon_firerate");

        // All five bars share the same six textures and differ only in Rect and name.
        bar_critical = new gui_bar(bar_0_tx, bar_1_tx, bar_2_tx, bar_3_tx, bar_4_tx, bar_5_tx, bar_critical_rect, "bar_critical");
        bar_firerate = new gui_bar(bar_0_tx, bar_1_tx, bar_2_tx, bar_3_tx, bar_4_tx, bar_5_tx, bar_firerate_rect, "bar_firerate");
        bar_clip = new gui_bar(bar_0_tx, bar_1_tx, bar_2_tx, bar_3_tx, bar_4_tx, bar_5_tx, bar_clip_rect, "bar_clip");
        bar_range = new gui_bar(bar_0_tx, bar_1_tx, bar_2_tx, bar_3_tx, bar_4_tx, bar_5_tx, bar_range_rect, "bar_range");
        bar_ammo = new gui_bar(bar_0_tx, bar_1_tx, bar_2_tx, bar_3_tx, bar_4_tx, bar_5_tx, bar_ammo_rect, "bar_ammo");

        sniper = new gui_button(sniper_tx, sniper_rect, "sniper");
        AK47 = new gui_button(AK47_tx, AK47_rect, "AK47");
        shotgun = new gui_button(shotgun_tx, shotgun_rect, "shotgun");
        mp5 = new gui_button(mp5_tx, mp5_rect, "mp5");
        m4 = new gui_button(m4_tx, m4_rect, "m4");
        m1911 = new gui_button(m1911_tx, m1911_rect, "m1911");
        katana = new gui_button(katana_tx, katana_rect, "katana");
        knife = new gui_button(knife_tx, knife_rect, "knife");
        health = new gui_button(health_tx, health_rect, "health");
        armor = new gui_button(armor_tx, armor_rect, "armor");
        grenade = new gui_button(grenade_tx, grenade_rect, "grenade");
        food = new gui_button(food_tx, food_rect, "food");
        water = new gui_button(water_tx, water_rect, "water");

        // Each locked picture reuses its item's name and Rect. Only the texture differs from the
        // unlocked picture built just above.
        sniper_l = new gui_button(sniper_l_tx, sniper_rect, "sniper");
        AK47_l = new gui_button(AK47_l_tx, AK47_rect, "AK47");
        shotgun_l = new gui_button(shotgun_l_tx, shotgun_rect, "shotgun");
        mp5_l = new gui_button(mp5_l_tx, mp5_rect, "mp5");
        m4_l = new gui_button(m4_l_tx, m4_rect, "m4");
        m1911_l = new gui_button(m1911_l_tx, m1911_rect, "m1911");
        katana_l = new gui_button(katana_l_tx, katana_rect, "katana");
        knife_l = new gui_button(knife_l_tx, knife_rect, "knife");
        health_l = new gui_button(health_l_tx, health_rect, "health");
        armor_l = new gui_button(armor_l_tx, armor_rect, "armor");
        grenade_l = new gui_button(grenade_l_tx, grenade_rect, "grenade");
        food_l = new gui_button(food_l_tx, food_rect, "food");
        water_l = new gui_button(water_l_tx, water_rect, "water");



        btn_back = new gui_button(btn_back_tx, btn_back_p_tx, btn_back_rect, "btn_back", this, true);
        btn_play = new gui_button(btn_play_tx, btn_play_p_tx, btn_play_rect, "btn_play", this, true);
        btn_next = new gui_button(btn_next_tx, btn_next_p_tx, btn_next_rect, "btn_next", this, true);
        btn_prev = new gui_button(btn_prev_tx, btn_prev_p_tx, btn_prev_rect, "btn_prev", this, true);

        text_price = new gui_button(text_price_tx, text_price_rect, "text_price");
        text_critical = new gui_button(text_critical_tx, text_critical_rect, "text_critical");
        text_ammo = new gui_button(text_ammo_tx, text_ammo_rect, "text_ammo");
        text_range = new gui_button(text_range_tx, text_range_rect, "text_range");
        text_firerate = new gui_button(text_firerate_tx, text_firerate_rect, "text_firerate");
        text_clip = new gui_button(text_clip_tx, text_clip_rect, "text_clip");

        //init style
		itemLabelStyle = new GUIStyle(mSkin.customStyles[0]);
		itemLabelStyle.fontSize = Mathf.RoundToInt(Screen.height * 0.04f);

        style = new GUIStyle(mSkin.customStyles[1]);
        style.fontSize = Mathf.RoundToInt(Screen.height * 0.05f);
        
        messageLabelStyle = new GUIStyle(mSkin.customStyles[6]);
        messageLabelStyle.fontSize = Mathf.RoundToInt(Screen.height * 0.05f);
        
        moneyLabelStyle = new GUIStyle(mSkin.customStyles[2]);
        moneyLabelStyle.fontSize = Mathf.RoundToInt(Screen.height * 0.06f);
        
        // This uses the same timed message path as purchase feedback, so a purchase made within
        // three seconds replaces the welcome text.
        StartCoroutine(GuiDisplayTimer("Welcome to store"));

		// InitiateAds runs on the AdsManager instance before the static banner and ad calls in
		// this sequence.
		AdsManager.GetInstance().InitiateAds();
		AdsManager.ShowBannerAd();
		AdsManager.ShowAd();

		// Cleared last so a store re-enabled after a back or play click starts drawing again.
		isLoading=false;
    }

    /// <summary>
    /// Every interactive button is polled on each frame, whether or not the current tab or page
    /// draws it. Enabled and disabled states come from the previous OnGUI pass.
    /// </summary>
    void Update() {
		// handle input
        btn_back.checkInputTouches();
        btn_play.checkInputTouches();
        btn_next.checkInputTouches();
        btn_prev.checkInputTouches();
        
        free_coin_button.checkInputTouches();

        tab_button_guns.checkInputTouches();
        tab_button_melee.checkInputTouches();
        tab_button_supply.checkInputTouches();

        watch_button.checkInputTouches();
        cancel_button.checkInputTouches();

        btn_upgrade.checkInputTouches();
        btn_unlock.checkInputTouches();
        btn_ammo.checkInputTouches();
    }

    void OnGUI() {
		
		// While loading or while the free-coin panel is open, only the FreeCoinObj toggle runs.
		// The store, money label and messages are not drawn.
		if(isLoading || isFreeCoin)
		{
			FreeCoins(isFreeCoin);
			return ;
		}
        //MAN HINH PHU
        switch (mTabNumber) 
        {
            // An mTabNumber outside 1 to 3 draws no tab content, but the money bar and navigation
            // buttons below still appear.
            case 1:
                DrawTab1();
                break;
            case 2:
                DrawTab2();
                break;
            case 3:
                DrawTab3();
                break;
            default:
                break;
        }
        
		
        // These are drawn after the tab content so they stay on top of each tab's full-screen
        // background.
        bg_money.DrawTexture();
        icon_money.DrawTexture();
        free_coin_button.DrawTexture();
		// The label shows the local mUserCoins, so a purchase appears on the next frame without
		// rereading GameData.
		GUI.Label(text_money_rect, "$" + mUserCoins, moneyLabelStyle);
		
        btn_back.DrawTexture();
        btn_play.DrawTexture();
        btn_next.DrawTexture();
        btn_prev.DrawTexture();

        // The message position uses fractions of the current screen size, so at 1280 wide it
        // starts at x = 1280 × 0.645 = 825.6, with a fixed 100 by 20 rect.
        if (displayMessage)
        GUI.Label(new Rect(Screen.width * 0.645f, Screen.height * 0.2f, 100, 20), message, messageLabelStyle);
    }

    /// <summary>
    /// Draws the guns background, the tab buttons for the other two tabs and all five stat icons,
    /// then the current gun page. The guns tab button is left undrawn while this tab is active.
    /// </summary>
    public void DrawTab1()
    {
        bg_tab1.DrawTexture();

        tab_button_melee.DrawTexture();
        tab_button_supply.DrawTexture();

        icon_critical.DrawTexture();
        icon_ammo.DrawTexture();
        icon_range.DrawTexture();
        icon_clip.DrawTexture();
        icon_firerate.DrawTexture();

        DrawGunsItem(mPageNumber);

    }
    /// <summary>
    /// Only the critical and firerate icons are drawn, matching the two bars DrawMeleeItem fills.
    /// </summary>
    public void DrawTab2()
    {
        bg_tab2.DrawTexture();

        tab_button_guns.DrawTexture();
        tab_button_supply.DrawTexture();

        icon_critical.DrawTexture();
        icon_firerate.DrawTexture();


        DrawMeleeItem(mPageNumber);
    }
    /// <summary>
    /// No stat icons are drawn here. The armor page draws its own critical icon, and the health
    /// page shows none.
    /// </summary>
    public void DrawTab3()
    {
        bg_tab3.DrawTexture();

        tab_button_guns.DrawTexture();
        tab_button_melee.DrawTexture();

        DrawSupplyItem(mPageNumber);

        
    }
    /// <summary>
    /// Page 1 is m1911, 2 shotgun, 3 mp5, 4 AK47, 5 m4 and 6 sniper, the same numbering the
    /// purchase handler uses. Each case sets isDisabled on all three action buttons before drawing
    /// them, so no state carries over from another page. Any other page number draws nothing.
    /// </summary>
    public void DrawGunsItem(int page)
    {
        switch(page)
        {
            // Locked: only unlock is enabled. Owned: upgrade is enabled but ammo stays disabled
            // and the count reads Infinit, unlike the other guns.
            case 1://m19,
                    if ( !m1911_equipped )
                    {
                        m1911_l.DrawTexture();
				btn_unlock.isDisabled=false;
				btn_upgrade.isDisabled=true;
				btn_ammo.isDisabled=true;
                    }
                    else
                    {	
				btn_unlock.isDisabled=true;
				btn_upgrade.isDisabled=false;
				btn_ammo.isDisabled=true;
							m1911.DrawTexture();
				GUI.Label(text_upgrade_lvl_rect, "Upgrade LVL:"+m1911_upgrade_lvl+"/5",itemLabelStyle);
				GUI.Label(text_ammo_price_rect, "30/$"+ammo_m19_price,itemLabelStyle);
				GUI.Label(text_ammo_count_rect, "Ammo: Infinit",itemLabelStyle);
                    }
			btn_unlock.DrawTexture();
			btn_upgrade.DrawTexture();
			btn_ammo.DrawTexture();
			
					text_price.DrawTexture();
					
					// Worked example: at m1911 level 0, papulateData sets m19_damage to (int)(20 ×
					// 0.6) = 12, so barValues(20, 12) gives round(12/20 × 5 − 1) = 2.
					DrawBar(bar_critical, barValues(20, m19_damage));
					DrawBar(bar_ammo, barValues(500, m19_maxAmmo));
					DrawBar(bar_range, barValues(75, m19_range));
					DrawBar(bar_clip, barValues(15, m19_bulletsPerClip));
					DrawBar(bar_firerate, barValues(.097f, m19_fireRate));
					// Once the level reaches 5 the price label shows FULL, and the purchase branch
					// refuses further upgrades with a message.
					if(m1911_upgrade_lvl <5)
					GUI.Label(val_price_rect, ""+m1911_price+" $", style);
					else
					GUI.Label(val_price_rect, "FULL", style);
					
					text_critical.DrawTexture();
					// Damage is printed with a % suffix and fire rate with s/f. Both come straight
					// from the fields papulateData set, so the labels and bars always agree.
					GUI.Label(val_critical_rect, ""+m19_damage+" %", style);
					
					text_firerate.DrawTexture();
					GUI.Label(val_firerate_rect, ""+m19_fireRate+" s/f", style);
					
					text_clip.DrawTexture();
					GUI.Label(val_clip_rect, ""+m19_bulletsPerClip, style);
					
					text_range.DrawTexture();
					GUI.Label(val_range_rect, ""+m19_range+" M", style);
					
					text_ammo.DrawTexture();
					GUI.Label(val_ammo_rect, ""+m19_maxAmmo, style);
			break;
            
            case 2: // shotgun,    
                    if ( !shotgun_equipped)
                    {
                        shotgun_l.DrawTexture();
				btn_unlock.isDisabled=false;
				btn_upgrade.isDisabled=true;
				btn_ammo.isDisabled=true;
                    }
                    else
                    {
					btn_unlock.isDisabled=true;
                    shotgun.DrawTexture();
				btn_ammo.isDisabled=false;
					btn_upgrade.isDisabled=false;
					GUI.Label(text_upgrade_lvl_rect, "Upgrade LVL:"+shotgun_upgrade_lvl+"/5",itemLabelStyle);
					// The 21 in this label matches the 21 rounds the shotgun ammo branch adds per
					// purchase.
					GUI.Label(text_ammo_price_rect, "21/$"+ammo_shotgun_price,itemLabelStyle);
					GUI.Label(text_ammo_count_rect, "CURRENT Ammo:"+ammo_shotgun_count,itemLabelStyle);
                    }
				btn_unlock.DrawTexture();
				btn_upgrade.DrawTexture();
				btn_ammo.DrawTexture();
			
					text_price.DrawTexture();
				
					// The shotgun bar divides by 25, which is the base papulateData uses for
					// shotgun damage, rather than the field's starting 30. At level 0, (int)(25 ×
					// 0.6) = 15 gives a bar value of 2.
					DrawBar(bar_critical, barValues(25, shotgun_damage));
					DrawBar(bar_ammo, barValues(300, shotgun_maxAmmo));
					DrawBar(bar_range, barValues(100, shotgun_range));
					DrawBar(bar_clip, barValues(7, shotgun_bulletsPerClip));
					// The fire-rate bar divides by 1, so at level 4 the rate 1 × 1.0 gives round(5
					// − 1) = 4.
					DrawBar(bar_firerate, barValues(1, shotgun_fireRate));
					if(shotgun_upgrade_lvl <5)
					GUI.Label(val_price_rect, ""+shotgun_price+" $", style);
					else
					GUI.Label(val_price_rect, "FULL", style);
					
					text_critical.DrawTexture();
					GUI.Label(val_critical_rect, ""+shotgun_damage+" %", style);
					
					text_firerate.DrawTexture();
					GUI.Label(val_firerate_rect, ""+shotgun_fireRate+" s/f", style);
					
					text_clip.DrawTexture();
					GUI.Label(val_clip_rect, ""+shotgun_bulletsPerClip, style);
					
					text_range.DrawTexture();
					GUI.Label(val_range_rect, ""+shotgun_range+" M", style);
					
					text_ammo.DrawTexture();
					GUI.Label(val_ammo_rect, ""+shotgun_maxAmmo, style);
			break;
            
            case 3: // mp5,
                    if ( !mp5_equipped)
                    {
                        mp5_l.DrawTexture();
				btn_unlock.isDisabled=false;
				btn_upgrade.isDisabled=true;
				btn_ammo.isDisabled=true;
                    }
                    else
                    {
					btn_unlock.isDisabled=true;
                    mp5.DrawTexture();
				btn_ammo.isDisabled=false;
					btn_upgrade.isDisabled=false;
					GUI.Label(text_upgrade_lvl_rect, "Upgrade LVL:"+mp5_upgrade_lvl+"/5",itemLabelStyle);
					// This label shows 90 rounds, which matches the 90 the mp5 ammo branch adds.
					GUI.Label(text_ammo_price_rect, "90/$"+ammo_mp5_price,itemLabelStyle);
					GUI.Label(text_ammo_count_rect, "CURRENT Ammo:"+ammo_mp5_count,itemLabelStyle);
                    }
				
				btn_unlock.DrawTexture();
				btn_upgrade.DrawTexture();
				btn_ammo.DrawTexture();
			
					// The mp5 page draws its bars before text_price, unlike the other gun pages.
					// The bars and captions do not overlap, so the drawing order does not change
					// what appears.
					DrawBar(bar_critical, barValues(30, mp5_damage));
					DrawBar(bar_ammo, barValues(1000, mp5_maxAmmo));
					DrawBar(bar_range, barValues(100, mp5_range));
					DrawBar(bar_clip, barValues(30, mp5_bulletsPerClip));
					DrawBar(bar_firerate, barValues(.097f, mp5_fireRate));
					text_price.DrawTexture();
				if(mp5_upgrade_lvl <5)
					GUI.Label(val_price_rect, ""+mp5_price+" $", style);
					else
					GUI.Label(val_price_rect, "FULL", style);
					text_critical.DrawTexture();
					GUI.Label(val_critical_rect, ""+mp5_damage+" %", style);
					
					text_firerate.DrawTexture();
					GUI.Label(val_firerate_rect, ""+mp5_fireRate+" s/f", style);
					
					text_clip.DrawTexture();
					GUI.Label(val_clip_rect, ""+mp5_bulletsPerClip, style);
					
					text_range.DrawTexture();
					GUI.Label(val_range_rect, ""+mp5_range+" M", style);
					
					text_ammo.DrawTexture();
					GUI.Label(val_ammo_rect, ""+mp5_maxAmmo, style);
			break;

			case 4: // AK47,
                    if ( !AK47_equipped)
                    {
                        AK47_l.DrawTexture();
				btn_unlock.isDisabled=false;
				btn_upgrade.isDisabled=true;
				btn_ammo.isDisabled=true;
                    }
                    else
                    {
				btn_unlock.isDisabled=true;
                    AK47.DrawTexture();
				btn_ammo.isDisabled=false;
					btn_upgrade.isDisabled=false;
					GUI.Label(text_upgrade_lvl_rect, "Upgrade LVL:"+AK47_upgrade_lvl+"/5",itemLabelStyle);
					GUI.Label(text_ammo_price_rect, "90/$"+ammo_ak47_price,itemLabelStyle);
					GUI.Label(text_ammo_count_rect, "Current Ammo:"+ammo_ak47_count,itemLabelStyle);
                    }
				btn_unlock.DrawTexture();
				btn_upgrade.DrawTexture();
				btn_ammo.DrawTexture();
			
					text_price.DrawTexture();
					
					DrawBar(bar_critical, barValues(30, AK47_damage));
					DrawBar(bar_ammo, barValues(1000, AK47_maxAmmo));
					DrawBar(bar_range, barValues(100, AK47_range));
					DrawBar(bar_clip, barValues(30, AK47_bulletsPerClip));
					// AK47 and m4 both use .101 as the fire-rate maximum, the same base
					// papulateData multiplies for them.
					DrawBar(bar_firerate, barValues(.101f, AK47_fireRate));
					if(AK47_upgrade_lvl <5)
					GUI.Label(val_price_rect, ""+AK47_price+" $", style);
					else
					GUI.Label(val_price_rect, "FULL", style);
					
					text_critical.DrawTexture();
					GUI.Label(val_critical_rect, ""+AK47_damage+" %", style);
					
					text_firerate.DrawTexture();
					GUI.Label(val_firerate_rect, ""+AK47_fireRate+" s/f", style);
					
					text_clip.DrawTexture();
					GUI.Label(val_clip_rect, ""+AK47_bulletsPerClip, style);
					
					text_range.DrawTexture();
					GUI.Label(val_range_rect, ""+AK47_range+" M", style);
					
					text_ammo.DrawTexture();
					GUI.Label(val_ammo_rect, ""+AK47_maxAmmo, style);
			break;
			
            case 5:  //m4,
                    if ( !m4_equipped)
                    {
                        m4_l.DrawTexture();
				btn_unlock.isDisabled=false;
				btn_upgrade.isDisabled=true;
				btn_ammo.isDisabled=true;
                    }
                    else
                    {
				btn_unlock.isDisabled=true;
                    m4.DrawTexture();
				btn_ammo.isDisabled=false;
					btn_upgrade.isDisabled=false;
					GUI.Label(text_upgrade_lvl_rect, "Upgrade LVL:"+m4_upgrade_lvl+"/5",itemLabelStyle);
					GUI.Label(text_ammo_price_rect, "90/$"+ammo_m4_price,itemLabelStyle);
					GUI.Label(text_ammo_count_rect, "Current Ammo:"+ammo_m4_count,itemLabelStyle);
                    }
				btn_unlock.DrawTexture();
				btn_upgrade.DrawTexture();
				btn_ammo.DrawTexture();
			
					text_price.DrawTexture();
					
					DrawBar(bar_critical, barValues(35, m4_damage));
					DrawBar(bar_ammo, barValues(1000, m4_maxAmmo));
					DrawBar(bar_range, barValues(100, m4_range));
					DrawBar(bar_clip, barValues(30, m4_bulletsPerClip));
					DrawBar(bar_firerate, barValues(.101f, m4_fireRate));
					if(m4_upgrade_lvl <5)
					GUI.Label(val_price_rect, ""+m4_price+" $", style);
					else
					GUI.Label(val_price_rect, "FULL", style);
					
					text_critical.DrawTexture();
					GUI.Label(val_critical_rect, ""+m4_damage+" %", style);
					
					text_firerate.DrawTexture();
					GUI.Label(val_firerate_rect, ""+m4_fireRate+" s/f", style);
					
					text_clip.DrawTexture();
					GUI.Label(val_clip_rect, ""+m4_bulletsPerClip	, style);
					
					text_range.DrawTexture();
					GUI.Label(val_range_rect, ""+m4_range+" M", style);
					
					text_ammo.DrawTexture();
					GUI.Label(val_ammo_rect, ""+m4_maxAmmo, style);
			break;

			case 6:
                    if ( !sniper_equipped)
                    {
                        sniper_l.DrawTexture();
				btn_unlock.isDisabled=false;
				btn_upgrade.isDisabled=true;
				btn_ammo.isDisabled=true;
                    }
                    else
                    {
				btn_unlock.isDisabled=true;
                    sniper.DrawTexture();
				btn_ammo.isDisabled=false;
					btn_upgrade.isDisabled=false;
					GUI.Label(text_upgrade_lvl_rect, "Upgrade LVL:"+sniper_upgrade_lvl+"/5",itemLabelStyle);
					// The sniper label shows 90 rounds for $150, and the sniper ammo branch adds
					// 90.
					GUI.Label(text_ammo_price_rect, "90/$"+ammo_sniper_price,itemLabelStyle);
					GUI.Label(text_ammo_count_rect, "Current Ammo:"+ammo_sniper_count,itemLabelStyle);
                    }
				btn_unlock.DrawTexture();
				btn_upgrade.DrawTexture();
				btn_ammo.DrawTexture();

					text_price.DrawTexture();
					
					// The sniper maxima of 200 damage, 300 range and 10 per clip match the
					// papulateData bases, so a full-level sniper reaches bar value 4 like the
					// other guns.
					DrawBar(bar_critical, barValues(200, sniper_damage));
					DrawBar(bar_ammo, barValues(500, sniper_maxAmmo));
					DrawBar(bar_range, barValues(300, sniper_range));
					DrawBar(bar_clip, barValues(10, sniper_bulletsPerClip));
					DrawBar(bar_firerate, barValues(.175f, sniper_fireRate));
					if(sniper_upgrade_lvl <5)
					GUI.Label(val_price_rect, ""+sniper_price+" $", style);
					else
					GUI.Label(val_price_rect, "FULL", style);
					
					text_critical.DrawTexture();
					GUI.Label(val_critical_rect, ""+sniper_damage+" %", style);
					
					text_firerate.DrawTexture();
					GUI.Label(val_firerate_rect, ""+sniper_fireRate+" s/f", style);
					
					text_clip.DrawTexture();
					GUI.Label(val_clip_rect, ""+sniper_bulletsPerClip, style);
					
					text_range.DrawTexture();
					GUI.Label(val_range_rect, ""+sniper_range+" M", style);
					
					text_ammo.DrawTexture();
					GUI.Label(val_ammo_rect, ""+sniper_maxAmmo, style);
                break;
        }   
    }
    /// <summary>
    /// Sets and draws only btn_unlock and btn_upgrade. On tab 2, a btn_ammo click reaches the
    /// purchase handler but finds no branch, so melee items have no ammo.
    /// </summary>
    public void DrawMeleeItem(int page)
    {
        switch(page)
        {
            case 1: // knife,
                    if ( !knife_equipped)
                    {
                        knife_l.DrawTexture();
				btn_unlock.isDisabled=false;
				btn_upgrade.isDisabled=true;
                    }
                    else
                    {
				btn_unlock.isDisabled=true;
                    knife.DrawTexture();
					btn_upgrade.isDisabled=false;
					GUI.Label(text_upgrade_lvl_rect, "Upgrade LVL:"+knife_upgrade_lvl+"/5",itemLabelStyle);
                    }
				btn_unlock.DrawTexture();
				btn_upgrade.DrawTexture();
					// At knife level 0, papulateData gives (int)(35 × 0.6) = 21 damage, so
					// barValues(35, 21) = 2.
					DrawBar(bar_critical, barValues(35, knife_damage));
					DrawBar(bar_firerate, barValues(0.575f, knife_fireRate));

            
					text_price.DrawTexture();
					

				if(knife_upgrade_lvl <5)
					GUI.Label(val_price_rect, ""+knife_price+" $", style);
					else
					GUI.Label(val_price_rect, "FULL", style);

					text_critical.DrawTexture();
					GUI.Label(val_critical_rect, ""+knife_damage+" %", style);

					
					text_firerate.DrawTexture();
					GUI.Label(val_firerate_rect, ""+knife_fireRate+" s/f", style);
            break;
            
            case 2: // katana,
                    if ( !katana_equipped)
                    {
                        katana_l.DrawTexture();
				btn_unlock.isDisabled=false;
				btn_upgrade.isDisabled=true;
                    }
                    else
                    {
				btn_unlock.isDisabled=true;
                    katana.DrawTexture();
					btn_upgrade.isDisabled=false;
					GUI.Label(text_upgrade_lvl_rect, "Upgrade LVL:"+katana_upgrade_lvl+"/5",itemLabelStyle);
                    }
					
				btn_unlock.DrawTexture();
				btn_upgrade.DrawTexture();
					// At katana level 0, the damage is (int)(100 × 0.6) = 60, which also maps to a
					// bar value of 2.
					DrawBar(bar_critical, barValues(100, katana_damage));
					DrawBar(bar_firerate, barValues(0.575f, katana_fireRate));
            
					text_price.DrawTexture();
					if(katana_upgrade_lvl <5)
					GUI.Label(val_price_rect, ""+katana_price+" $", style);
					else
					GUI.Label(val_price_rect, "FULL", style);
					text_critical.DrawTexture();
					GUI.Label(val_critical_rect, ""+katana_damage+" %", style);
					
					text_firerate.DrawTexture();
					GUI.Label(val_firerate_rect, ""+katana_fireRate+" s/f", style);
            break;
        }
    }
    /// <summary>
    /// The health page has no ownership flag: unlock is always enabled and there is no FULL state.
    /// Only the coin check in the purchase branch can refuse a medikit.
    /// </summary>
    public void  DrawSupplyItem(int page)
    {
        switch(page)
        {
            case 1: // health, 	
                    health.DrawTexture();
					// ToString("0") formats the integer count with no separators or decimals.
					GUI.Label(text_upgrade_lvl_rect, "+"+health_count.ToString("0"),itemLabelStyle);
					btn_unlock.isDisabled=false;
					btn_upgrade.isDisabled=true;
				btn_unlock.DrawTexture();
					text_price.DrawTexture();
					GUI.Label(val_price_rect, ""+health_price+" $", style);
            break;
            
            // Armor follows the weapon pattern with upgrade and unlock only. The armor price comes
            // from papulateData, with its own base of 400.
            case 2: // armor,
                    if ( !armor_equipped)
                    {
                        armor_l.DrawTexture();
				btn_unlock.isDisabled=false;
				btn_upgrade.isDisabled=true;
                    }
                    else
                    {
				btn_unlock.isDisabled=true;
                    armor.DrawTexture();
					btn_upgrade.isDisabled=false;
					GUI.Label(text_upgrade_lvl_rect, "Upgrade LVL:"+armor_upgrade_lvl+"/5",itemLabelStyle);
                    }
				btn_unlock.DrawTexture();
				btn_upgrade.DrawTexture();
					// DrawTab3 draws no stat icons, so the armor page draws the critical icon
					// itself beside its bar.
					icon_critical.DrawTexture();
					DrawBar(bar_critical, barValues(100, armor_damage));
					text_price.DrawTexture();
					text_critical.DrawTexture();
				// Since LoadData sets armor_upgrade_lvl to 4, one successful armor purchase
				// switches this label to FULL until the next OnEnable.
				if(armor_upgrade_lvl <5)
					GUI.Label(val_price_rect, armor_price + " $", style);
					else
					GUI.Label(val_price_rect, "FULL", style);
					GUI.Label(val_critical_rect, armor_damage +"%", style);
            break;
            
            
            
        }
    }

	/// <summary>
	/// A thin wrapper that passes the barValues result to gui_bar.DrawTexture.
	/// </summary>
	public void DrawBar(gui_bar bar, int val){
		bar.DrawTexture(val);
	}

	/// <summary>
	/// Computes round(current/max × 5 − 1). Stats at 0.6 of max give 2, and stats at exactly max
	/// give 4. Levels 4 and 5 both reach max in papulateData, for example m4 damage 35/35 → 4. A
	/// current of 0 gives −1. Exact .5 cases are resolved by Mathf.RoundToInt.
	/// </summary>
	private int barValues(float max, float current){
		float val = (current/max)* 5;
		return Mathf.RoundToInt(val-1);
	}
    /// <summary>
    /// Dispatches on the click name. buttonName must not be null because Equals is called on it.
    /// Names not matched here, in practice btn_buy and btn_ammo, go to the purchase handler, which
    /// acts on the current tab and page.
    /// </summary>
    public void onClick(string buttonName)
    {     

		if (buttonName.Equals("btn_next"))
        {
            // The page wraps by tab. On tab 1, page 6 becomes 7 and then 1. On tabs 2 and 3, page
            // 2 becomes 3 and then 1.
            mPageNumber++;
            if (mTabNumber == 1 && mPageNumber > 6)
                mPageNumber = 1;
            else if ((mTabNumber == 2 || mTabNumber == 3) && mPageNumber > 2)
                mPageNumber = 1;

            playClickSound();
        }
        else if (buttonName.Equals("btn_prev"))
        {
            // Going back wraps the other way: page 0 becomes 6 on tab 1 and 2 on tabs 2 and 3.
            mPageNumber--;
            if (mTabNumber == 1 && mPageNumber < 1)
                mPageNumber = 6;
            else if ((mTabNumber == 2 || mTabNumber == 3) && mPageNumber < 1)
                mPageNumber = 2;

            playClickSound();
        }
        else if (buttonName.Equals("btn_back"))
        {
			// Only the target scene name is set here. Setting isLoading makes OnGUI stop drawing
			// the store and switch to the FreeCoins path.
			loading.LevelToLoad="MainMenu";
			isLoading=true;
            playClickSound();
        }
        else if (buttonName.Equals("btn_play"))
        {
			loading.LevelToLoad="Game";
			isLoading=true;
            playClickSound();
        }
        else if (buttonName.Equals("tab_button_guns"))
        {
            // Each tab change resets the page to 1, so a gun page such as 5 never carries into a
            // two-page tab where no case would match.
            mTabNumber = 1;
            mPageNumber = 1;
            playClickSound();
        }
        else if (buttonName.Equals("tab_button_melee"))
        {
            mTabNumber = 2;
            mPageNumber = 1;
            playClickSound();
        }
        else if (buttonName.Equals("tab_button_supply"))
        {
            mTabNumber = 3;
            mPageNumber = 1;
            playClickSound();
        }
        else if (buttonName.Equals("free_coin_button"))
        {
            // OnGUI sees this flag on its next call and stops drawing the store.
            isFreeCoin = true;
            playClickSound();
        }
        else if (buttonName.Equals("watch_button"))
        {
            playClickSound();
        }
        else if (buttonName.Equals("cancel_button"))
        {
            // Clearing the flag lets OnGUI draw the store again.
            isFreeCoin = false;
            playClickSound();
        }
        else
        {
            buyAndAddButtonsAccordingToPageNumber(buttonName);
        }

    }
    /// <summary>
    /// The nested switch on tab and then page mirrors the draw methods' numbering. Weapon and armor
    /// branches check the level cap, then coins, then update the local fields, write to GameData
    /// and call papulateData. A coin failure plays the failed sound and shows Not Enough Cash.
    /// Hitting the cap shows a message and charges nothing.
    /// </summary>
    private void buyAndAddButtonsAccordingToPageNumber(string buttonName)
    {
        switch (mTabNumber)
        {
            case 1:
                switch (mPageNumber)
                {
                    case 1:    //m19
                        if (buttonName.Equals("btn_buy"))
                        {
                            if (printMsgs)
                                print(buttonName + " m1911 buy/add button clicked");
							// This page checks the max level before coins, like the others.
							if(m1911_upgrade_lvl >= 5)
							{
							StartCoroutine(GuiDisplayTimer( "Upgraded to max lvl"));
							}
							else if (mUserCoins >= m1911_price)
							{
                            // Unlocking and upgrading share this branch. The first success sets
                            // the equipped flag and raises the level, and papulateData then
                            // switches the price from the base to the upgrade formula for the next
                            // click.
                            playBuySound();
                            m1911_equipped = true;
                                mUserCoins -= m1911_price;
								m1911_upgrade_lvl++;
								// GameData receives the new level, already incremented, followed
								// by the negated price. The local mUserCoins is reduced separately
								// so the label updates without a reload.
								GameData.buyWeapon(GameData.MI911, m1911_upgrade_lvl);
								GameData.settCoins(-m1911_price);
                                 papulateData();
                            }
                            else
                            {
							    playFailedSound();
                            }

                        }
                        else if(buttonName.Equals("btn_ammo"))
                        {    
                            if (printMsgs)
                                print(buttonName + " ammo_m19 buy/add button clicked");
							// The cap is tested before the pack is added, so the count can pass
							// maxAmmo by up to one pack. With m19_maxAmmo = (int)(500 × 0.6) = 300
							// at level 0, a count of 290 is accepted and becomes 320.
							if(ammo_m19_count < m19_maxAmmo)
							{
								if (mUserCoins >= ammo_m19_price)
								{
								playBuySound();
									ammo_m19_count+=30;
									mUserCoins -= ammo_m19_price;
	                                GameData.setAmmo(GameData.MI911, 30, 2);
									GameData.settCoins(-ammo_m19_price);
	                                
									// papulateData also runs after ammo purchases. Ammo prices are
									// constants there, so this refresh only reapplies them.
									papulateData();
								}
								else
								{
									playFailedSound();
								}
							}
							else
							{
							StartCoroutine(GuiDisplayTimer( "Max Ammo Purchased"));
							}
                        }
                        break;

                    case 2: //shotgun
                        if (buttonName.Equals("btn_buy"))
                        {
                            if (printMsgs)
                                print(buttonName + " shotgun buy/add button clicked");
							if(shotgun_upgrade_lvl < 5)
							{
								if (mUserCoins >= shotgun_price)
								{
								playBuySound();
                                shotgun_equipped = true;
                                mUserCoins -= shotgun_price;
								shotgun_upgrade_lvl++;
								GameData.buyWeapon(GameData.SHOTGUN, shotgun_upgrade_lvl);
								GameData.settCoins(-shotgun_price);
                                papulateData();
                            }
							else
							{
								playFailedSound();
							}
							}
							else
							{
							StartCoroutine(GuiDisplayTimer( "Upgraded to max lvl"));
							}
                        }
                        else if (buttonName.Equals("btn_ammo"))
                        {
                            if (printMsgs)
                                print(buttonName + " ammo_shotgun buy/add button clicked");
							if(ammo_shotgun_count < shotgun_maxAmmo)
							{
								if (mUserCoins >= ammo_shotgun_price)
								{
								playBuySound();
                                    // The 21-round pack here matches the shotgun page label and
                                    // the amount passed to setAmmo.
                                    ammo_shotgun_count+=21;
                                    mUserCoins -= ammo_shotgun_price;
								GameData.setAmmo(GameData.SHOTGUN, 21);
								GameData.settCoins(-ammo_shotgun_price);
                                papulateData();
	                            }
								else
								{
									playFailedSound();
								}
							}
							else
							{
							StartCoroutine(GuiDisplayTimer( "Max Ammo Purchased"));
							}
                        }
                        break;

                    // The order of case labels does not matter in a switch. Page 4 is AK47 and
                    // page 3 mp5, the same as in DrawGunsItem.
                    case 4: //AK47
                        if (buttonName.Equals("btn_buy"))
                        {
                            if (printMsgs)
                                print(buttonName + " AK47 buy/add button clicked");
							if(AK47_upgrade_lvl < 5)
							{
								if (mUserCoins >= AK47_price)
								{
								playBuySound();
                                AK47_equipped = true;
                                mUserCoins -= AK47_price;
								AK47_upgrade_lvl++;
								GameData.buyWeapon(GameData.AK47, AK47_upgrade_lvl);
								GameData.settCoins(-AK47_price);
                                papulateData();
                            }
							else
							{
								playFailedSound();
							}
							}
							else
							{
							StartCoroutine(GuiDisplayTimer( "Upgraded to max lvl"));
							}
                        }
                        else if (buttonName.Equals("btn_ammo"))
                        {
                            if (printMsgs)
                                print(buttonName + " ammo_ak47 buy/add button clicked");
							if(ammo_ak47_count < AK47_maxAmmo)
							{
								if (mUserCoins >= ammo_ak47_price)
								{
								playBuySound();
                                    ammo_ak47_count+=90;
                                    mUserCoins -= ammo_ak47_price;
								GameData.setAmmo(GameData.AK47, 90);
								GameData.settCoins(-ammo_ak47_price);
                                papulateData();
	                            }
								else
								{
									playFailedSound();
								}
							}
							else
							{
							StartCoroutine(GuiDisplayTimer( "Max Ammo Purchased"));
							}
                        }
                        break;
                    case 3: //mp5
                        if (buttonName.Equals("btn_buy"))
                        {
                            if (printMsgs)
                                print(buttonName + " mp5 buy/add button clicked");
							if(mp5_upgrade_lvl < 5)
							{
								if (mUserCoins >= mp5_price)
								{
								playBuySound();
                                mp5_equipped = true;
                                mUserCoins -= mp5_price;
								mp5_upgrade_lvl++;
								GameData.buyWeapon(GameData.MP5, mp5_upgrade_lvl);
								GameData.settCoins(-mp5_price);
                                papulateData();
                            }
							else
							{
								playFailedSound();
							}
							}
							else
							{
							StartCoroutine(GuiDisplayTimer( "Upgraded to max lvl"));
							}
                        }
                        else if (buttonName.Equals("btn_ammo"))
                        {
                            if (printMsgs)
                                print(buttonName + " ammo_mp5 buy/add button clicked");
							// The cap check compares the local count with mp5_maxAmmo, which
							// papulateData raises with each upgrade, so upgrading also allows more
							// ammo to be bought.
							if(ammo_mp5_count < mp5_maxAmmo)
							{
								if (mUserCoins >= ammo_mp5_price)
								{
								playBuySound();
                                    ammo_mp5_count+=90;
                                    mUserCoins -= ammo_mp5_price;
								GameData.setAmmo(GameData.MP5, 90);
								GameData.settCoins(-ammo_mp5_price);
                                papulateData();
	                            }
								else
								{
									playFailedSound();
								}
							}
							else
							{
							StartCoroutine(GuiDisplayTimer( "Max Ammo Purchased"));
							}
                        }
                        break;

                    case 5://m4
                        if (buttonName.Equals("btn_buy"))
                        {
                            if (printMsgs)
                                print(buttonName + " m4 buy/add button clicked");
							if(m4_upgrade_lvl < 5)
							{
								if (mUserCoins >= m4_price)
								{
								playBuySound();
                                m4_equipped = true;
                                mUserCoins -= m4_price;
								m4_upgrade_lvl++;
								GameData.buyWeapon(GameData.M4, m4_upgrade_lvl);
								GameData.settCoins(-m4_price);
                                papulateData();
                            }
							else
							{
								playFailedSound();
							}
							}
							else
							{
							StartCoroutine(GuiDisplayTimer( "Upgraded to max lvl"));
							}
                        }
                        else if (buttonName.Equals("btn_ammo"))
                        {
                            if (printMsgs)
                                print(buttonName + " ammo_m4 buy/add button clicked");
							if(ammo_m4_count < m4_maxAmmo)
							{
								if (mUserCoins >= ammo_m4_price)
								{
								playBuySound();
                                ammo_m4_count+=90;
                                    mUserCoins -= ammo_m4_price;
								GameData.setAmmo(GameData.M4, 90);
								GameData.settCoins(-ammo_m4_price);
                                papulateData();
	                            }
								else
								{
									playFailedSound();
								}
							}
							else
							{
							StartCoroutine(GuiDisplayTimer( "Max Ammo Purchased"));
							}
                        }
                        break;
                    case 6://sniper
                        if (buttonName.Equals("btn_buy"))
                        {
                            if (printMsgs)
                                print(buttonName + " sniper buy/add button clicked");
							if(sniper_upgrade_lvl < 5)
							{
								if (mUserCoins >= sniper_price)
								{
								playBuySound();
                                sniper_equipped = true;
                                mUserCoins -= sniper_price;
								sniper_upgrade_lvl++;
								// Sniper purchases and ammo use the GameData key SINPER_AK47, the
								// same key LoadData reads the sniper state from.
								GameData.buyWeapon(GameData.SINPER_AK47, sniper_upgrade_lvl);
								GameData.settCoins(-sniper_price);
                                papulateData();
                            }
							else
							{
								playFailedSound();
							}
							}
							else
							{
							StartCoroutine(GuiDisplayTimer( "Upgraded to max lvl"));
							}
                        }
                        else if (buttonName.Equals("btn_ammo"))
                        {
                            if (printMsgs)
                                print(buttonName + " ammo_sniper buy/add button clicked");
							if(ammo_sniper_count < sniper_maxAmmo)
							{
								if (mUserCoins >= ammo_sniper_price)
								{
								playBuySound();
                                ammo_sniper_count+=90;
                                    mUserCoins -= ammo_sniper_price;
								GameData.setAmmo(GameData.SINPER_AK47, 90);
								GameData.settCoins(-ammo_sniper_price);

                                papulateData();
	                            }
								else
								{
									playFailedSound();
								}
							}
							else
							{
							StartCoroutine(GuiDisplayTimer( "Max Ammo Purchased"));
							}
                        }
                        break;


                }
                break;
            case 2:
                switch (mPageNumber)
                {
                    case 1://knife            
                        if (buttonName.Equals("btn_buy"))
                        {
                            if (printMsgs)
                                print(buttonName + " knife buy/add button clicked");

							// Knife and katana have only the btn_buy path. Their stats change only
							// through the level papulateData reads.
							if(knife_upgrade_lvl < 5)
							{
								if (mUserCoins >= knife_price)
								{
								playBuySound();
                                knife_equipped = true;
                                mUserCoins -= knife_price;
								knife_upgrade_lvl++;
								GameData.buyWeapon(GameData.KNIFE, knife_upgrade_lvl);
								GameData.settCoins(-knife_price);
                                papulateData();
                            }
							else
							{
								playFailedSound();
							}
							}
							else
							{
							StartCoroutine(GuiDisplayTimer( "Upgraded to max lvl"));
							}
                        }
                        break;
                    case 2: //katana
                        if (buttonName.Equals("btn_buy"))
                        {
                            if (printMsgs)
                                print(buttonName + " katana buy/add button clicked");
							if(katana_upgrade_lvl < 5)
							{
								if (mUserCoins >= katana_price)
								{
								playBuySound();
                                katana_equipped = true;
                                mUserCoins -= katana_price;
								katana_upgrade_lvl++;
								GameData.buyWeapon(GameData.KATANA, katana_upgrade_lvl);
								GameData.settCoins(-katana_price);
                                papulateData();
                            }
							else
							{
								playFailedSound();
							}
							}
							else
							{
							StartCoroutine(GuiDisplayTimer( "Upgraded to max lvl"));
							}
                        }

                        break;
                }
                break;
            case 3:
                switch (mPageNumber)
                {
                    case 1://health
                        if (buttonName.Equals("btn_buy"))
                        {
                            if (printMsgs)
                                print(buttonName + " health buy/add button clicked");
								// Health has no cap: every click with at least 110 coins adds one
								// kit locally and passes 1 to GameData.setMediKit.
								if (mUserCoins >= health_price)
								{
								playBuySound();
                                    health_count++;
                                    mUserCoins -= health_price;
								GameData.setMediKit(GameData.MEDI_KIT , 1);
								GameData.settCoins(-health_price);
								
                                papulateData();
	                            }
								else
								{
									playFailedSound();
								}
                        }

                        break;
                    case 2://armor
                        if (buttonName.Equals("btn_buy"))
                        {
                            if (printMsgs)
                                print(buttonName + " armor buy/add button clicked");
							// LoadData sets armor_upgrade_lvl to 4, so one purchase reaches 5, and
							// later clicks show the max-level message until the next OnEnable
							// resets it.
							if(armor_upgrade_lvl < 5)
							{
								if (mUserCoins >= armor_price)
								{
								playBuySound();
                                armor_equipped = true;
                                mUserCoins -= armor_price;
								armor_upgrade_lvl++;
								// A fixed level of 5 is passed here. With armor starting at level
								// 4, this equals the new local level after the increment.
								GameData.buyWeapon(GameData.ARMOR, 5);
								GameData.settCoins(-armor_price);
                                papulateData();
	                            }
								else
								{
									playFailedSound();
								}
							}
							else
							{
							StartCoroutine(GuiDisplayTimer( "Upgraded to max lvl"));
							}
                        }
                        break;
                }
                break;
            default:
                break;
        }
    }

	/// <summary>
	/// The clip test uses Unity's object-to-bool conversion, so an unassigned clip skips playback.
	/// GetComponent looks up the AudioSource on every call, and one must be present when a clip is
	/// assigned and sound is on.
	/// </summary>
	private void playBuySound() {
		if(pickupSound && GameData.isSound){
			GetComponent<AudioSource>().PlayOneShot(pickupSound);// If a sound is attatched, it will play when clicked.
		}
	}
	
	/// <summary>
	/// The Not Enough Cash message appears even when sound is off or no clip is assigned. Every
	/// coin-check failure in the purchase handler goes through this method.
	/// </summary>
	private void playFailedSound() {
		if(fullSound && GameData.isSound){
			GetComponent<AudioSource>().PlayOneShot(fullSound);// If a sound is attatched, it will play when clicked.
		}
		StartCoroutine(GuiDisplayTimer( "Not Enough Cash"));
	}

	//ham play nhac click
	private void playClickSound() {
	}

	//load data ra
	private void LoadData()
	{
		//load coint ra
        mUserCoins = GameData.getCoins();
		// Disables the purchase-handler prints for this session of the screen.
		printMsgs=false;
		//nap boolean been trong,kiem tra moi item da~ mua chua
		//vu khi
		m4_equipped =  GameData.UnlockedWeapon(GameData.M4);
		m1911_equipped =  GameData.UnlockedWeapon(GameData.MI911);
		katana_equipped =  GameData.UnlockedWeapon(GameData.KATANA);
		knife_equipped =  GameData.UnlockedWeapon(GameData.KNIFE);
		sniper_equipped =  GameData.UnlockedWeapon(GameData.SINPER_AK47);
		AK47_equipped =  GameData.UnlockedWeapon(GameData.AK47);
		shotgun_equipped =  GameData.UnlockedWeapon(GameData.SHOTGUN);
		mp5_equipped =  GameData.UnlockedWeapon(GameData.MP5);
		armor_equipped =  GameData.UnlockedWeapon(GameData.ARMOR);
		
		//ammo
		ammo_m4_count = GameData.getAmmo(GameData.M4);
		ammo_m19_count = GameData.getAmmo(GameData.MI911);
		ammo_sniper_count = GameData.getAmmo(GameData.SINPER_AK47);
		ammo_ak47_count = GameData.getAmmo(GameData.AK47);
		ammo_shotgun_count = GameData.getAmmo(GameData.SHOTGUN);
		ammo_mp5_count = GameData.getAmmo(GameData.MP5);
		
		//medikit
		GameData.getMediKit(GameData.MEDI_KIT);
		// health_count is read from GameData.healthItem right after the getMediKit call for
		// MEDI_KIT, whose return value is not used.
		health_count = GameData.healthItem;
		
		//lay cap do
		m4_upgrade_lvl = GameData.WeaponLevel(GameData.M4);
		m1911_upgrade_lvl = GameData.WeaponLevel(GameData.MI911);
		katana_upgrade_lvl = GameData.WeaponLevel(GameData.KATANA);
		knife_upgrade_lvl = GameData.WeaponLevel(GameData.KNIFE);
		sniper_upgrade_lvl = GameData.WeaponLevel(GameData.SINPER_AK47);
		AK47_upgrade_lvl = GameData.WeaponLevel(GameData.AK47);
		shotgun_upgrade_lvl = GameData.WeaponLevel(GameData.SHOTGUN);
		mp5_upgrade_lvl = GameData.WeaponLevel(GameData.MP5);
		// Armor skips GameData.WeaponLevel, so its level is 4 on every enable whatever was saved.
		armor_upgrade_lvl = 4;
		
		// Runs last so prices and stats are computed from the flags and levels just loaded.
		papulateData();
		
	}
    //su dung ne
    private void papulateData()
    {
		//tinh tien vu khi
		if(!m4_equipped)
		m4_price = 600;
		else
		m4_price = (int)(600*(.4f+.1f*(m4_upgrade_lvl+1)));
		
		// Unowned items cost the base price. Owned ones cost base × (0.4 + 0.1 × (level + 1)), so
		// the multiplier rises from 0.5 at level 0 to 0.9 at level 4. For example, an owned knife
		// at level 0 costs 50 × 0.5 = 25. The result is truncated to an int.
		if(!m1911_equipped)
		m1911_price = 150;
		else
		m1911_price = (int)(150*(.4f+.1f*(m1911_upgrade_lvl+1)));
		
		if(!katana_equipped)
		katana_price = 100;
		else
		katana_price = (int)(100*(.4f+.1f*(katana_upgrade_lvl+1)));
		
		if(!knife_equipped)
		knife_price = 50;
		else
		knife_price = (int)(50*(.4f+.1f*(knife_upgrade_lvl+1)));
		
		if(!sniper_equipped)
		sniper_price = 800;
		else
		sniper_price = (int)(800*(.4f+.1f*(sniper_upgrade_lvl+1)));
		
		if(!AK47_equipped)
		AK47_price = 500;
		else
		AK47_price = (int)(500*(.4f+.1f*(AK47_upgrade_lvl+1)));
		
		if(!shotgun_equipped)
		shotgun_price = 300;
		else
		shotgun_price = (int)(300*(.4f+.1f*(shotgun_upgrade_lvl+1)));
		
		if(!mp5_equipped)
		mp5_price = 400;
		else
		mp5_price = (int)(400*(.4f+.1f*(mp5_upgrade_lvl+1)));
		
		// Armor uses a base of 400 here, which replaces the starting armor_price of 500 before the
		// first draw.
		if(!armor_equipped)
		armor_price = 400;
		else
		armor_price = (int)(400*(.4f+.1f*(armor_upgrade_lvl+1)));
		
		// Ammo and health prices are flat constants and do not depend on level or ownership.
		ammo_m4_price = 90;
	    ammo_m19_price = 30;
		health_price =110;
		ammo_sniper_price = 150;
		ammo_ak47_price = 120;
		ammo_shotgun_price = 100;
		ammo_mp5_price = 90;
		
		if(m4_upgrade_lvl <5)
		{
		// Below level 5, stats use the multiplier 0.5 + 0.1 × (level + 1). At level 5 they use 0.5
		// + 0.1 × level, so levels 4 and 5 both give exactly the base value. Level 0 gives 0.6 of
		// the base, for example m4 damage (int)(35 × 0.6) = 21.
		m4_bulletsPerClip = (int)(30*(.5f+.1f*(m4_upgrade_lvl+1)));
		// maxAmmo is also the cap the ammo purchase branch checks, so an m4 at level 0 accepts
		// ammo purchases until its count reaches (int)(1000 × 0.6) = 600.
		m4_maxAmmo = (int)(1000*(.5f+.1f*(m4_upgrade_lvl+1)));
		m4_damage = (int)(35*(.5f+.1f*(m4_upgrade_lvl+1)));
		m4_range = (int)(100*(.5f+.1f*(m4_upgrade_lvl+1)));
		// Fire rate stays a float without truncation. The integer stats, range included, are cast
		// to int before being stored.
		m4_fireRate = (.101f)*(.5f+.1f*(m4_upgrade_lvl+1));
		}
		else
		{
		m4_bulletsPerClip = (int)(30*(.5f+.1f*(m4_upgrade_lvl)));
		m4_maxAmmo = (int)(1000*(.5f+.1f*(m4_upgrade_lvl)));
		m4_damage = (int)(35*(.5f+.1f*(m4_upgrade_lvl)));
		m4_range = (int)(100*(.5f+.1f*(m4_upgrade_lvl)));
		m4_fireRate = (.101f)*(.5f+.1f*(m4_upgrade_lvl));
		}
		///////////
		if(AK47_upgrade_lvl < 5)
		{
		AK47_bulletsPerClip = (int)(30*(.5f+.1f*(AK47_upgrade_lvl+1)));
		AK47_maxAmmo = (int)(1000*(.5f+.1f*(AK47_upgrade_lvl+1)));
		AK47_damage = (int)(30*(.5f+.1f*(AK47_upgrade_lvl+1)));
		AK47_range = (int)(100*(.5f+.1f*(AK47_upgrade_lvl+1)));
		AK47_fireRate = (.101f)*(.5f+.1f*(AK47_upgrade_lvl+1));
		}
		else
		{
		AK47_bulletsPerClip = (int)(30*(.5f+.1f*(AK47_upgrade_lvl)));
		AK47_maxAmmo = (int)(1000*(.5f+.1f*(AK47_upgrade_lvl)));
		AK47_damage = (int)(30*(.5f+.1f*(AK47_upgrade_lvl)));
		AK47_range = (int)(100*(.5f+.1f*(AK47_upgrade_lvl)));
		AK47_fireRate = (.101f)*(.5f+.1f*(AK47_upgrade_lvl));
		}
		////////

		if(mp5_upgrade_lvl <5)
		{
		mp5_bulletsPerClip = (int)(30*(.5f+.1f*(mp5_upgrade_lvl+1)));
		mp5_maxAmmo = (int)(1000*(.5f+.1f*(mp5_upgrade_lvl+1)));
		mp5_damage = (int)(27*(.5f+.1f*(mp5_upgrade_lvl+1)));
		mp5_range = (int)(100*(.5f+.1f*(mp5_upgrade_lvl+1)));
		mp5_fireRate = (.097f)*(.5f+.1f*(mp5_upgrade_lvl+1));
		}
		else
		{
		mp5_bulletsPerClip = (int)(30*(.5f+.1f*(mp5_upgrade_lvl)));
		mp5_maxAmmo = (int)(1000*(.5f+.1f*(mp5_upgrade_lvl)));
		mp5_damage = (int)(27*(.5f+.1f*(mp5_upgrade_lvl)));
		mp5_range = (int)(100*(.5f+.1f*(mp5_upgrade_lvl)));
		mp5_fireRate = (.097f)*(.5f+.1f*(mp5_upgrade_lvl));
		}        
		//////
		if(sniper_upgrade_lvl <5)
		{
		sniper_bulletsPerClip = (int)(10*(.5f+.1f*(sniper_upgrade_lvl+1)));
		sniper_maxAmmo = (int)(500*(.5f+.1f*(sniper_upgrade_lvl+1)));
		sniper_damage = (int)(200*(.5f+.1f*(sniper_upgrade_lvl+1)));
		sniper_range = (int)(300*(.5f+.1f*(sniper_upgrade_lvl+1)));
		sniper_fireRate = (.175f)*(.5f+.1f*(sniper_upgrade_lvl+1));
		}
		else
		{
		sniper_bulletsPerClip = (int)(10*(.5f+.1f*(sniper_upgrade_lvl)));
		sniper_maxAmmo = (int)(500*(.5f+.1f*(sniper_upgrade_lvl)));
		sniper_damage = (int)(200*(.5f+.1f*(sniper_upgrade_lvl)));
		sniper_range = (int)(300*(.5f+.1f*(sniper_upgrade_lvl)));
		sniper_fireRate = (.175f)*(.5f+.1f*(sniper_upgrade_lvl));
		}
		//////
		if(shotgun_upgrade_lvl <5)
		{
		shotgun_bulletsPerClip = (int)(7*(.5f+.1f*(shotgun_upgrade_lvl+1)));
		shotgun_maxAmmo = (int)(300*(.5f+.1f*(shotgun_upgrade_lvl+1)));
		// The shotgun damage base is 25 here, matching the shotgun bar's maximum in DrawGunsItem.
		shotgun_damage = (int)(25*(.5f+.1f*(shotgun_upgrade_lvl+1)));
		shotgun_range = (int)(100*(.5f+.1f*(shotgun_upgrade_lvl+1)));
		shotgun_fireRate = (1.0f)*(.5f+.1f*(shotgun_upgrade_lvl+1));
		}
		else
		{
		shotgun_bulletsPerClip = (int)(7*(.5f+.1f*(shotgun_upgrade_lvl)));
		shotgun_maxAmmo = (int)(300*(.5f+.1f*(shotgun_upgrade_lvl)));
		shotgun_damage = (int)(25*(.5f+.1f*(shotgun_upgrade_lvl)));
		shotgun_range = (int)(100*(.5f+.1f*(shotgun_upgrade_lvl)));
		shotgun_fireRate = (1.0f)*(.5f+.1f*(shotgun_upgrade_lvl));
		}
		//////
		if(m1911_upgrade_lvl <5)
		{
		m19_bulletsPerClip = (int)(15*(.5f+.1f*(m1911_upgrade_lvl+1)));
		m19_maxAmmo = (int)(500*(.5f+.1f*(m1911_upgrade_lvl+1)));
		m19_damage = (int)(20*(.5f+.1f*(m1911_upgrade_lvl+1)));
		m19_range = (int)(75*(.5f+.1f*(m1911_upgrade_lvl+1)));
		m19_fireRate = (.097f)*(.5f+.1f*(m1911_upgrade_lvl+1));
		}
		else
		{
		m19_bulletsPerClip = (int)(15*(.5f+.1f*(m1911_upgrade_lvl)));
		m19_maxAmmo = (int)(500*(.5f+.1f*(m1911_upgrade_lvl)));
		m19_damage = (int)(20*(.5f+.1f*(m1911_upgrade_lvl)));
		m19_range = (int)(75*(.5f+.1f*(m1911_upgrade_lvl)));
		m19_fireRate = (.097f)*(.5f+.1f*(m1911_upgrade_lvl));
		}
		//////
		if(katana_upgrade_lvl <5)
		{
		// Melee weapons compute only damage and fire rate, with the same level multiplier as the
		// guns.
		katana_damage = (int)(100*(.5f+.1f*(katana_upgrade_lvl+1)));
		katana_fireRate =(0.575f)*(.5f+.1f*(katana_upgrade_lvl+1));
		}
		else
		{
		katana_damage = (int)(100*(.5f+.1f*(katana_upgrade_lvl)));
		katana_fireRate =(0.575f)*(.5f+.1f*(katana_upgrade_lvl));
		}
		//////
		if(knife_upgrade_lvl <5)
		{
		knife_damage = (int)(35*(.5f+.1f*(knife_upgrade_lvl+1)));
		knife_fireRate =(0.575f)*(.5f+.1f*(knife_upgrade_lvl+1));
		}
		else
		{
		knife_damage = (int)(35*(.5f+.1f*(knife_upgrade_lvl)));
		knife_fireRate =(0.575f)*(.5f+.1f*(knife_upgrade_lvl));
		}
		/////
		if(armor_upgrade_lvl <5)
		{
		// With armor_upgrade_lvl at 4 or 5, this evaluates to 100 × 1.0 = 100, the bar's maximum.
		armor_damage = (int)(100*(.5f+.1f*(armor_upgrade_lvl+1)));
		}
		else
		{
		armor_damage = (int)(100*(.5f+.1f*(armor_upgrade_lvl)));
		}
    }

	/// <summary>
	/// Called only from OnGUI's early-return path, so FreeCoinObj is set to the current isFreeCoin
	/// value on each such frame.
	/// </summary>
	void FreeCoins(bool val)
	{
		FreeCoinObj.SetActive(val);
	}
	
	/// <summary>
	/// Rereads the coin total from GameData so a balance changed outside this class shows in the
	/// money label, then sets whether the free-coin panel stays open.
	/// </summary>
	void HandelFreeCoin(bool val)
	{
		mUserCoins = GameData.getCoins();
		isFreeCoin=val;
	}

    /// <summary>
    /// Sets the message text, shows it, waits displayTime seconds of scaled time, then hides it.
    /// When calls overlap, the earlier one finishes first and clears displayMessage, which can cut
    /// a newer message short.
    /// </summary>
    IEnumerator GuiDisplayTimer(String msg)
    {
        message = msg;
        displayMessage = true;
        yield return new WaitForSeconds(displayTime);
        displayMessage = false;
    }
}
