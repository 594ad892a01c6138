/*
 * Runs the yearly award event, where the player pays an entry fee and may win prize money. Start
 * picks the good or the evil version from the player's morality and fills the rival name lists.
 * createGoodEvent or createEvilEvent then works out the place and payout, resets the yearly
 * scores, and builds the seven slides. Decide and Okay are the button handlers. Both event
 * builders read the shared place, wonMoney and slides fields, and they must run before Decide.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using GameAnalyticsSDK;

public class JudgeEvent : MonoBehaviour {

    /// <summary>
    /// Found by object name in Start; Decide hands the finished slides to it.
    /// </summary>
    private SlideManager slideManager;           //SlideManager reference
    private GameEngine engine;

    [SerializeField]
    private GameObject SecGUI;
    [SerializeField]
    private Text SecText;
    [SerializeField]
    private Button secAccept;
    [SerializeField]
    private Button secDecline;
    [SerializeField]
    private Button secOkay;

    [SerializeField]
    private Sprite EvilBG;
    [SerializeField]
    private Sprite GoodBG;
    [SerializeField]
    private AudioClip EvilClip;
    [SerializeField]
    private AudioClip GoodClip;
    [SerializeField]
    private AudioClip evilLaugh;

    /// <summary>
    /// The placing found by the event builder: 1 to 3 for first to third, or 0 when no threshold
    /// was reached. Decide sends it with its analytics events.
    /// </summary>
    private int place;
    [SerializeField]
    private Transform def;
    private TextSlide[] slides;

    private ArrayList goodN;
    private ArrayList evilN;

    /// <summary>
    /// Payout given on accept. It is never reset here, so with no special award and no place it
    /// keeps the int default of 0 on a new component.
    /// </summary>
    private int wonMoney;

    /// <summary>
    /// Score thresholds, checked from highest to lowest. A score of 600,000,000 fails place1,
    /// passes place2, and earns place 2 and twoPay.
    /// </summary>
    private int place1 = 1000000000;
    private int place2 = 500000000;
    private int place3 = 1000000;
    private int spPay = 8000;
    private int threePay = 5000;
    private int twoPay = 10000;
    private int firstPay = 20000;

    /// <summary>
    /// Count of viruses or vaccines this year needed for the special award.
    /// </summary>
    private int specialP = 100;
    private int entryPrice = 5000;

    private ArrayList goodNames = new ArrayList();
    private ArrayList evilNames = new ArrayList();

    /// <summary>
    /// The lookups must succeed before anything else, because every later step goes through engine.
    /// </summary>
    void Start () {

        slideManager = GameObject.Find("SlideManager").GetComponent("SlideManager") as SlideManager;
		engine = GameObject.Find("GameEngine").GetComponent ("GameEngine") as GameEngine;
        // Zero morality counts as good, here and in the branch below, so the music and the event
        // always match.
        SoundManager.instance.judgeGame(engine.player.getMorality () >= 0);

        // Time, funds, morality and speed options are switched off while the event is on screen.
        engine.pauseTime();
        engine.disableFunds();
        engine.disableMorality();
		engine.disableSpeedOptions();
        GameAnalytics.NewProgressionEvent (GAProgressionStatus.Start, "Judge Event");
        // Must run before the builders, which draw rival names from these lists.
        addNames();
        if (engine.player.getMorality () >= 0) {
            createGoodEvent();
        }
        else {
            createEvilEvent();
        }
    }

    void createEvilEvent() {

        // getGender returning true gives "Mr. ", false gives "Ms. ".
        string name = string.Empty;
        if(engine.player.getGender())
            name = "Mr. ";
        else
            name = "Ms. ";

        name += engine.player.getName();

        SecText.text = name+" it is time for this year's secret meeting. Would you like to take part? Villains from all over the world will be there. It will cost you $"+entryPrice+" to participate.";

        bool special = false;
        // The special payout is set first and is overwritten by any placing. Take 150 viruses and
        // a top evil score of 600,000,000: wonMoney becomes 8000, then 10000. The lab is named in
        // two slides but paid only 10000.
        if(engine.player.getVirusesThisYear() >= specialP){
            special = true;
            wonMoney = spPay;
        }
        place = 0;

        // Read before the resets below, so the ranking uses this year's values rather than cleared
        // ones.
        int evil = engine.population.getTopEvilScore();

        if(evil >= place1){
            place = 1;
            wonMoney = firstPay;
        }
        else if(evil >= place2){
            place = 2;
            wonMoney = twoPay;
        }
        else if(evil >= place3){
            place = 3;
            wonMoney = threePay;
        }

        // Clears the yearly counts and scores once they have been used.
        engine.player.judgeReset ();
		engine.population.resetJudgeScores ();

        GameAnalytics.NewDesignEvent("Judge Event:Place:Evil:"+place);

        slides = new TextSlide[7];
        // Only the first slide sets a background and clip. The numbers passed with each slide are
        // the same within each event.
        slides[0] = new TextSlide(EvilBG,EvilClip,"Welcome, Everyone, to this year's secret meeting. We gather here today to award all those that are trying to purge our world of humanity so a new order can rise!", def,750,180);
        slides[1] = new TextSlide(evilLaugh,"MUAHAHAHAHA",def,400,150);
        // Each award slide names the player's lab when it earned that award, otherwise a fresh
        // rival. Because drawn names are removed, no rival appears twice.
        string comp = string.Empty;
        if (special)
        {
            comp = engine.player.getLabName();
        }else{
            comp = takeRandomEvilName();
        }
        // The dollar amounts in these texts are literals, so changing spPay or the other pay
        // fields does not update them.
        slides[2] = new TextSlide("Our special award for the group that worked harder than anyone else goes to "+comp+". They win $8,000",def,750,180);
        if (place == 3)
        {
            comp = engine.player.getLabName();
        }else{
            comp = takeRandomEvilName();
        }
        slides[3] = new TextSlide("In third place is "+comp+". They win $5,000",def,750,180);
        if (place == 2)
        {
            comp = engine.player.getLabName();
        }else{
            comp = takeRandomEvilName();
        }
        slides[4] = new TextSlide("In second place is "+comp+". They win $10,000",def,750,180);
        if (place == 1)
        {
            comp = engine.player.getLabName();
        }else{
            comp = takeRandomEvilName();
        }
        slides[5] = new TextSlide("And in first place is "+comp+". They win our grand prize of $20,000",def,750,180);
        slides[6] = new TextSlide("Thank you for participating in this year's secret meeting, we hope to see you all next year.",def,750,180);

    }

    void createGoodEvent() {
        string name = string.Empty;
        if(engine.player.getGender())
            name = "Mr. ";
        else
            name = "Ms. ";

        name += engine.player.getName();

        // Same flow as the evil event, but it uses vaccines and the cure score, with rival names
        // from goodNames.
        SecText.text = name+" it is time for this year's BioCon. Would you like to take part? Companies from all over the world will participate and we may win an award! It will cost $"+entryPrice+" for all expenses.";

        bool special = false;
        if(engine.player.getVaccinesThisYear() >= specialP){
            special = true;
            wonMoney = spPay;
        }
        int goodPlace = 0;

        int score = engine.population.getCureScore();

        // Uses the same thresholds and payouts as the evil event; the place is kept in a local
        // and then in the place field, which Decide reports.
        if(score >= place1){
            goodPlace = 1;
            wonMoney = firstPay;
        }
        else if(score >= place2){
            goodPlace = 2;
            wonMoney = twoPay;
        }
        else if(score >= place3){
            goodPlace = 3;
            wonMoney = threePay;
        }
        place = goodPlace;

		engine.player.judgeReset ();
		engine.population.resetJudgeScores ();

        GameAnalytics.NewDesignEvent("Judge Event:Place:Good:"+goodPlace);

        slides = new TextSlide[7];
        slides[0] = new TextSlide(GoodBG,GoodClip,"Hello everyone and welcome to BioCon. In this Expo we award the best companies that have worked to make the world a better place.", def,750,180);
        string comp = string.Empty;
        if (special)
        {
            comp = engine.player.getLabName();
        }else{
            comp = takeRandomGoodName();
        }
        slides[1] = new TextSlide("Our special award for the company that worked harder than anyone else goes to "+comp+". They win $8,000.",def,750,180);
        // An extra filler slide keeps the good event at seven slides, the count Decide passes to
        // giveSlides.
        slides[2] = new TextSlide("And now...",def,300,150);
        if (goodPlace == 3)
        {
            comp = engine.player.getLabName();
        }else{
            comp = takeRandomGoodName();
        }
        slides[3] = new TextSlide("In third place is "+comp+". They win $5,000",def,700,150);
        if (goodPlace == 2)
        {
            comp = engine.player.getLabName();
        }else{
            comp = takeRandomGoodName();
        }
        slides[4] = new TextSlide("In second place is "+comp+". They win $10,000",def,700,150);
        if (goodPlace == 1)
        {
            comp = engine.player.getLabName();
        }else{
            comp = takeRandomGoodName();
        }
        slides[5] = new TextSlide("In first place is "+comp+". They win our grand prize of $20,000",def,700,150);
        slides[6] = new TextSlide("Thank you for participating in this year's BioCon. We hope to see you all next year.",def,700,150);

    }

    /// <summary>
    /// Called once per event. An event draws at most four names from a list (special plus three
    /// places), and the lists hold 14 and 17, so neither runs dry.
    /// </summary>
    void addNames(){
        evilNames.Add("E.V.I.L.");
        evilNames.Add("BioHex");
        evilNames.Add("The Gorb Collective");
        evilNames.Add("The Dark Co.");
        evilNames.Add("Nefarious Inc");
        evilNames.Add("Microbe Inc");
        evilNames.Add("The Blob");
        evilNames.Add("Black Matter Ltd");
        evilNames.Add("Illuminati");
        evilNames.Add("Viral Death Co.");
        evilNames.Add("Deadly Cube");
        evilNames.Add("ChemBrain");
        evilNames.Add("The Mob Industries");
        evilNames.Add("Bad Smell Co.");

        goodNames.Add("Botanica");
        goodNames.Add("AxelProp");
        goodNames.Add("BioBooster");
        goodNames.Add("Molecule");
        goodNames.Add("VacCorp");
        goodNames.Add("Atom Genetics");
        goodNames.Add("GenPower");
        goodNames.Add("Bug Squashers");
        goodNames.Add("MedLab Inc");
        goodNames.Add("BioCure");
        goodNames.Add("GenTech Ltd");
        goodNames.Add("Sunshine Inc");
        goodNames.Add("Cure Bros");
        goodNames.Add("PowerVac");
        goodNames.Add("Enzymes United");
        goodNames.Add("Membrane Co.");
        goodNames.Add("Helix Chemicals");
    }

    string takeRandomGoodName(){
        // Random.Range with ints excludes the upper bound, so the index is always valid for a
        // non-empty list.
        int index = Random.Range(0,goodNames.Count);
        string name = (string)goodNames[index];
        // Removes the name by value. The entries are distinct, so this drops exactly the drawn
        // one.
        goodNames.Remove(name);
        return name;
    }

    string takeRandomEvilName(){
        int index = Random.Range(0,evilNames.Count);
        string name = (string)evilNames[index];
        evilNames.Remove(name);
        return name;
    }

	/// <summary>
	/// ans of 1 accepts. Any other value declines.
	/// </summary>
	public void Decide(int ans){
        SoundManager.instance.PressButton ();
		if(ans == 1){
            GameAnalytics.NewDesignEvent("Judge Event:Accept");
            GameAnalytics.NewProgressionEvent (GAProgressionStatus.Complete, "Judge Event",place);
			// The fee is always charged, so the net change on accept is wonMoney minus 5000. With
			// no award that is -5000, and with first place it is +15000.
			engine.player.payMoney(entryPrice);
			engine.player.giveMoney(wonMoney);
			// The slides play with a fade to black, and then the MainLobby scene is passed as the
			// destination.
			slideManager.toBlack = true;
			slideManager.giveSlides (slides, 7, "MainLobby");
		}else{
            GameAnalytics.NewDesignEvent("Judge Event:Decline");
			GameAnalytics.NewProgressionEvent (GAProgressionStatus.Fail, "Judge Event",place);
            // The accept and decline buttons are hidden by switching off their images, and the
            // okay button is shown. Okay then leaves the event.
            secAccept.image.enabled = false;
            secDecline.image.enabled = false;
            secOkay.image.enabled = true;
            SecText.text = "It's a pity. Well maybe we will take part next year and show everyone what our great scientists can do.";
		}
	}

    public void Okay()
    {
        SoundManager.instance.PressButton ();
        // Reached only after a decline. Accepting leaves through the slide sequence instead.
        engine.loadLastLevel();
    }

}
