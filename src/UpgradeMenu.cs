/*
 * Runs the upgrade shop screen: it ticks each upgrade the player already owns, and selecting an
 * upgrade previews it and enables Buy only when the player can afford it, owns any prerequisite
 * and does not own it yet. The chosen upgrade is remembered only as the preview picture in curPic,
 * and tryBuy and Buy map that picture back to a price and unlock key. A purchase that would leave
 * money at or below the threshold opens a warning that pauses time and disables funds and morality
 * until warningYes or warningNo restores them. Escape or Back re-enables speed options and loads
 * the Lab scene.
 */
using UnityEngine;
using UnityEngine.UI;
using GameAnalyticsSDK;

public class UpgradeMenu : MonoBehaviour {

	[SerializeField]
	private Image researchbut;
	[SerializeField]
	private Image salesbut;
	[SerializeField]
	private Image coldbut;
	[SerializeField]
	private Image deepbut;
	[SerializeField]
	private Image liquidbut;
	[SerializeField]
	private Image gammabut;
	[SerializeField]
	private Image level4but;
	[SerializeField]
	private Image expandedbut;
	[SerializeField]
	private Image extrabut;
	[SerializeField]
	private GameObject researchpic;
	[SerializeField]
	private GameObject salespic;
	[SerializeField]
	private GameObject coldpic;
	[SerializeField]
	private GameObject deeppic;
	[SerializeField]
	private GameObject liquidpic;
	[SerializeField]
	private GameObject gammapic;
	[SerializeField]
	private GameObject levelpic;
	[SerializeField]
	private GameObject expandedpic;
	[SerializeField]
	private GameObject extrapic;
	[SerializeField]
	private GameObject researchtick;
	[SerializeField]
	private GameObject salestick;
	[SerializeField]
	private GameObject coldtick;
	[SerializeField]
	private GameObject deeptick;
	[SerializeField]
	private GameObject liquidtick;
	[SerializeField]
	private GameObject gammatick;
	[SerializeField]
	private GameObject leveltick;
	[SerializeField]
	private GameObject expandedtick;
	[SerializeField]
	private GameObject extratick;
	[SerializeField]
	private Image selectedIcon;
	[SerializeField]
	private Button buy;
	[SerializeField]
	private GameObject costWarningGUI;
	[SerializeField]
	private AudioClip buyFX;

	/// <summary>
	/// Preview picture now shown and the only record of the selection; it is null until the first
	/// select, and tryBuy and Buy compare it against each picture field.
	/// </summary>
	private GameObject curPic;
	private GameEngine engine;

	/// <summary>
	/// A purchase leaving money at or below this value needs confirmation: with 11000 money,
	/// research at 10000 leaves 1000, and 1000 &lt;= 1000 opens the warning.
	/// </summary>
	private int costWarningThresold = 1000;

	/// <summary>
	/// Prices are read both by select, to decide whether Buy is enabled, and by tryBuy and Buy, to
	/// charge, so one edit here changes all three.
	/// </summary>
	private int researchprice = 10000;
	private int salesprice = 50000;
	private int coldprice = 100000;
	private int deepprice = 200000;
	private int liquidprice = 500000;
	private int gammaprice = 500000;
	private int levelprice = 500000;
	private int expandedprice = 120000;
	private int extraprice = 240000;
	
	// Use this for initialization
	void Start () {
		// Looks the engine up by object name and component name; if either is missing, engine
		// stays null and the next line throws.
		engine = (GameEngine) GameObject.Find("GameEngine").GetComponent("GameEngine");

        // Speed options stay disabled while this menu is open and are turned back on only in Back.
        engine.disableSpeedOptions();

		// Ticks are only ever switched on here; these unlock keys must match the strings passed to
		// unlock in Buy.
		if(engine.player.hasUnlocked("research")){
			researchtick.SetActive(true);
		}
		if(engine.player.hasUnlocked("sales")){
			salestick.SetActive(true);
		}
		if(engine.player.hasUnlocked("cold")){
			coldtick.SetActive(true);
		}
		if(engine.player.hasUnlocked("deep")){
			deeptick.SetActive(true);
		}
		if(engine.player.hasUnlocked("liquid")){
			liquidtick.SetActive(true);
		}
		if(engine.player.hasUnlocked("gamma")){
			gammatick.SetActive(true);
		}
		if(engine.player.hasUnlocked("level")){
			leveltick.SetActive(true);
		}
		if(engine.player.hasUnlocked("expanded")){
			expandedtick.SetActive(true);
		}
		if(engine.player.hasUnlocked("extra")){
			extratick.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Escape leaves the menu in the same way as the Back button.
		if(Input.GetKeyDown(KeyCode.Escape)){
			// An open low-funds warning is answered no first, so time, funds and morality return.
			if(costWarningGUI.activeSelf){
				warningNo();
			}
			// Back runs after warningNo so that speed options and the scene change follow the
			// restored state.
			Back();
		}
	}

	/// <summary>
	/// Hides the previous preview before showing the new one, so at most one preview set by this
	/// method is visible; curPic is updated last.
	/// </summary>
	public void updatePic(GameObject newPic){
		
		if(curPic != null){
			curPic.SetActive(false);
		}
		newPic.SetActive(true);
		curPic = newPic;
	}

	/// <summary>
	/// The name doubles as the unlock key; a name matching no branch changes nothing, leaving the
	/// previous preview and Buy state in place.
	/// </summary>
	public void select(string name){
		if(name.Equals("research")){
			updatePic(researchpic);
			selectedIcon.rectTransform.anchoredPosition = researchbut.rectTransform.anchoredPosition;
			// Buy's state is computed once per selection from current money and unlocks.
			if(engine.player.canAfford(researchprice) && !engine.player.hasUnlocked(name)){
				buy.interactable = true;
			}
			else{
				buy.interactable = false;
			}
		}
		else if(name.Equals("sales")){
			updatePic(salespic);
			selectedIcon.rectTransform.anchoredPosition = salesbut.rectTransform.anchoredPosition;
			if(engine.player.canAfford(salesprice) && !engine.player.hasUnlocked(name)){
				buy.interactable = true;
			}
			else{
				buy.interactable = false;
			}
		}
		else if(name.Equals("cold")){
			updatePic(coldpic);
			selectedIcon.rectTransform.anchoredPosition = coldbut.rectTransform.anchoredPosition;
			if(engine.player.canAfford(coldprice) && !engine.player.hasUnlocked(name)){
				buy.interactable = true;
			}
			else{
				buy.interactable = false;
			}
		}
		else if(name.Equals("deep")){
			updatePic(deeppic);
			selectedIcon.rectTransform.anchoredPosition = deepbut.rectTransform.anchoredPosition;
			// Deep needs cold, liquid needs deep and extra needs expanded; the other upgrades have
			// no prerequisite.
			if(engine.player.canAfford(deepprice) && engine.player.hasUnlocked("cold") && !engine.player.hasUnlocked(name)){
				buy.interactable = true;
			}
			else{
				buy.interactable = false;
			}
		}
		else if(name.Equals("liquid")){
			updatePic(liquidpic);
			selectedIcon.rectTransform.anchoredPosition = liquidbut.rectTransform.anchoredPosition;
			if(engine.player.canAfford(liquidprice) && engine.player.hasUnlocked("deep") && !engine.player.hasUnlocked(name)){
				buy.interactable = true;
			}
			else{
				buy.interactable = false;
			}
		}
		else if(name.Equals("gamma")){
			updatePic(gammapic);
			selectedIcon.rectTransform.anchoredPosition = gammabut.rectTransform.anchoredPosition;
			if(engine.player.canAfford(gammaprice) && !engine.player.hasUnlocked(name)){
				buy.interactable = true;
			}
			else{
				buy.interactable = false;
			}
		}
		else if(name.Equals("level")){
			updatePic(levelpic);
			// The level upgrade's button field is named level4but, not levelbut.
			selectedIcon.rectTransform.anchoredPosition = level4but.rectTransform.anchoredPosition;
			if(engine.player.canAfford(levelprice) && !engine.player.hasUnlocked(name)){
				buy.interactable = true;
			}
			else{
				buy.interactable = false;
			}
		}
		else if(name.Equals("expanded")){
			updatePic(expandedpic);
			selectedIcon.rectTransform.anchoredPosition = expandedbut.rectTransform.anchoredPosition;
			if(engine.player.canAfford(expandedprice) && !engine.player.hasUnlocked(name)){
				buy.interactable = true;
			}
			else{
				buy.interactable = false;
			}
		}
		else if(name.Equals("extra")){
			updatePic(extrapic);
			selectedIcon.rectTransform.anchoredPosition = extrabut.rectTransform.anchoredPosition;
			if(engine.player.canAfford(extraprice) && engine.player.hasUnlocked("expanded") && !engine.player.hasUnlocked(name)){
				buy.interactable = true;
			}
			else{
				buy.interactable = false;
			}
		}
	}

    public void PressButton(){
        SoundManager.instance.PressButton();
    }

	public void tryBuy(){

		// Stays 0 when no preview matches, so the threshold check then uses current money alone.
		int cost = 0;
		
		if(researchpic == curPic){
			cost = researchprice;
		}
		else if(salespic == curPic){
			cost = salesprice;
		}
		else if(coldpic == curPic){
			cost = coldprice;
		}
		else if(deeppic == curPic){
			cost = deepprice;
		}
		else if(liquidpic == curPic){
			cost = liquidprice;
		}
		else if(gammapic == curPic){
			cost = gammaprice;
		}
		else if(levelpic == curPic){
			cost = levelprice;
		}
		else if(expandedpic == curPic){
			cost = expandedprice;
		}
		else if(extrapic == curPic){
			cost = extraprice;
		}

		// Example: 600000 money buying liquid at 500000 leaves 100000, above 1000, so Buy runs at
		// once.
		int moneyAfterBuy = engine.player.getMoney() - cost;

		// if money after buy is not above threshold, display warning
		if(moneyAfterBuy <= costWarningThresold){
            // The click sound plays only on the warning path, because Buy plays its own purchase
            // sound.
            PressButton();
		    costWarning();
		}
		else{
			Buy();
		}
	}

	/// <summary>
	/// Time is paused and funds and morality disabled until warningYes or warningNo undoes all
	/// three.
	/// </summary>
	private void costWarning(){
		// pause game
		engine.pauseTime();
		engine.disableFunds();
		engine.disableMorality();

		costWarningGUI.SetActive(true);
	}

	/// <summary>
	/// Restores funds and morality before buying, and resumes time only after Buy finishes.
	/// </summary>
	public void warningYes(){
		engine.enableFunds();
		engine.enableMorality();

		// disable popup
		costWarningGUI.SetActive(false);
		Buy();

		engine.resumeTime();
	}

	/// <summary>
	/// Undoes costWarning without buying; curPic stays set, so the same upgrade can be tried again.
	/// </summary>
	public void warningNo(){
		engine.enableFunds();
		engine.enableMorality();

		costWarningGUI.SetActive(false);

		engine.resumeTime();
	}

	/// <summary>
	/// Runs after tryBuy's threshold check or after warningYes; it does not check affordability or
	/// prerequisites itself and relies on select having enabled Buy.
	/// </summary>
	private void Buy(){

        SoundManager.instance.playFX(buyFX);
		
		if(researchpic == curPic){
            // The analytics event records the balance before payMoney deducts the price.
            GameAnalytics.NewResourceEvent (GameAnalyticsSDK.GAResourceFlowType.Sink, "Money", engine.player.getMoney(), "Upgrade", "Research");
			engine.player.payMoney(researchprice);
			engine.player.unlock("research");
			researchtick.SetActive(true);
			// Disabling Buy after each purchase stops the same upgrade being bought twice from one
			// selection.
			buy.interactable = false;
		}
		else if(salespic == curPic){
            GameAnalytics.NewResourceEvent (GameAnalyticsSDK.GAResourceFlowType.Sink, "Money", engine.player.getMoney(), "Upgrade", "Sales Dept.");
			engine.player.payMoney(salesprice);
			engine.player.unlock("sales");
			salestick.SetActive(true);
			buy.interactable = false;
		}
		else if(coldpic == curPic){
            GameAnalytics.NewResourceEvent (GameAnalyticsSDK.GAResourceFlowType.Sink, "Money", engine.player.getMoney(), "Upgrade", "Cold Storage");
			engine.player.payMoney(coldprice);
			engine.player.unlock("cold");
			// Cold, deep and liquid each call the storage's time upgrade once when bought.
			engine.player.storage.updgradeTime();
			coldtick.SetActive(true);
			buy.interactable = false;
		}
		else if(deeppic == curPic){
            GameAnalytics.NewResourceEvent (GameAnalyticsSDK.GAResourceFlowType.Sink, "Money", engine.player.getMoney(), "Upgrade", "Deep Storage");
			engine.player.payMoney(deepprice);
			engine.player.unlock("deep");
			engine.player.storage.updgradeTime();
			deeptick.SetActive(true);
			buy.interactable = false;
		}	
		else if(liquidpic == curPic){
            GameAnalytics.NewResourceEvent (GameAnalyticsSDK.GAResourceFlowType.Sink, "Money", engine.player.getMoney(), "Upgrade", "Liquid Storage");
			engine.player.payMoney(liquidprice);
			engine.player.unlock("liquid");
			engine.player.storage.updgradeTime();
			liquidtick.SetActive(true);
			buy.interactable = false;
		}
		else if(gammapic == curPic){
            GameAnalytics.NewResourceEvent (GameAnalyticsSDK.GAResourceFlowType.Sink, "Money", engine.player.getMoney(), "Upgrade", "Gamma Facilities");
			engine.player.payMoney(gammaprice);
			engine.player.unlock("gamma");
			gammatick.SetActive(true);
			buy.interactable = false;
		}
		else if(levelpic == curPic){
            GameAnalytics.NewResourceEvent (GameAnalyticsSDK.GAResourceFlowType.Sink, "Money", engine.player.getMoney(), "Upgrade", "Level 4");
			engine.player.payMoney(levelprice);
			engine.player.unlock("level");
			leveltick.SetActive(true);
			buy.interactable = false;
		}
		else if(expandedpic == curPic){
            GameAnalytics.NewResourceEvent (GameAnalyticsSDK.GAResourceFlowType.Sink, "Money", engine.player.getMoney(), "Upgrade", "Expanded Storage");
			// Expanded and extra call the storage upgrade before payment, unlike the time
			// upgrades, which follow unlock.
			engine.player.storage.upgrade();
			engine.player.payMoney(expandedprice);
			engine.player.unlock("expanded");
			expandedtick.SetActive(true);
			buy.interactable = false;
		}
		else if(extrapic == curPic){
            GameAnalytics.NewResourceEvent (GameAnalyticsSDK.GAResourceFlowType.Sink, "Money", engine.player.getMoney(), "Upgrade", "Extra Storage");
			engine.player.storage.upgrade();
			engine.player.payMoney(extraprice);
			engine.player.unlock("extra");
			extratick.SetActive(true);
			buy.interactable = false;
		}
	}

	/// <summary>
	/// Undoes the disableSpeedOptions call made in Start before the scene is replaced.
	/// </summary>
	public void Back () {
        engine.enableSpeedOptions();

		// load lab
		Application.LoadLevel("Lab");
		
	}
}
