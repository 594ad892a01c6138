/*
 * Runs the DNA minigame scene. Start pauses the engine, hides the funds, morality and speed
 * controls, and sets the secretary's intro from the player's morality. Accept and Okay step
 * through the instructions and an optional tutorial before Update begins to run. Update counts
 * down the timer, flickers the lights, unlocks the nine parts once the three strand pieces are
 * fixed, and wins when the three chosen parts are fixed. EndGame adds or takes 20% of the player's
 * money plus 1000.
 */
using System.Collections;
using System.Collections.Generic;
using GameAnalyticsSDK;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class DNABrain : MonoBehaviour {
    [SerializeField]
    Image secretaryBG;
    [SerializeField]
    Text secText;
    [SerializeField]
    Button secAccept;
    [SerializeField]
    Button secDecline;
    [SerializeField]
    Button secOkay;

    GameEngine engine;
    [SerializeField]
    DragnDrop dna1;
    [SerializeField]
    DragnDrop dna2;
    [SerializeField]
    DragnDrop dna3;
    [SerializeField]
    Transform start1;
    [SerializeField]
    Transform start2;
    [SerializeField]
    Transform start3;
    [SerializeField]
    Image light1;
    [SerializeField]
    Image light2;
    [SerializeField]
    Image light3;
    [SerializeField]
    Image light4;
    /// <summary>
    /// Filled in Start from light1 to light4 so Update can flicker them by index.
    /// </summary>
    Image[] lights;
    [SerializeField]
    Image pgreentop1;
    [SerializeField]
    Image pgreentop2;
    [SerializeField]
    Image pgreenbot1;
    [SerializeField]
    Image pgreenbot2;
    [SerializeField]
    Image porangetop1;
    [SerializeField]
    Image porangetop2;
    [SerializeField]
    Image porangebot1;
    [SerializeField]
    Image porangebot2;
    [SerializeField]
    Image pyellowtop1;
    [SerializeField]
    Image pyellowtop2;
    [SerializeField]
    Image pyellowbot1;
    [SerializeField]
    Image pyellowbot2;
    [SerializeField]
    Transform pstart1;
    [SerializeField]
    Transform pstart2;
    [SerializeField]
    Transform pstart3;
    [SerializeField]
    Transform pstart4;
    [SerializeField]
    Transform pstart5;
    [SerializeField]
    Transform pstart6;
    [SerializeField]
    Transform pstart7;
    [SerializeField]
    Transform pstart8;
    [SerializeField]
    Transform pstart9;
    [SerializeField]
    DragnDrop greentop1;
    [SerializeField]
    DragnDrop greentop2;
    [SerializeField]
    DragnDrop greenbot1;
    [SerializeField]
    DragnDrop greenbot2;
    [SerializeField]
    DragnDrop orangetop1;
    [SerializeField]
    DragnDrop orangetop2;
    [SerializeField]
    DragnDrop orangebot1;
    [SerializeField]
    DragnDrop orangebot2;
    [SerializeField]
    DragnDrop yellowtop1;
    [SerializeField]
    DragnDrop yellowtop2;
    [SerializeField]
    DragnDrop yellowbot1;
    [SerializeField]
    DragnDrop yellowbot2;
    /// <summary>
    /// The nine parts left after setUpParts removes one per colour, matched one-to-one with pstart1
    /// to pstart9.
    /// </summary>
    DragnDrop[] placeabpleparts;

    /// <summary>
    /// The one piece per colour that has a target slot; the game is won once all three can no
    /// longer move.
    /// </summary>
    DragnDrop firstPart;
    DragnDrop secondPart;
    DragnDrop thirdPart;

    [SerializeField]
    Text timerDisp;
    /// <summary>
    /// running gates Update; started tells the first Okay press apart from the one that closes the
    /// scene.
    /// </summary>
    bool running;
    bool started;
    bool won;
    bool isGood;

    [SerializeField]
    private AudioClip successFX;
    [SerializeField]
    private AudioClip failureFX;
    [SerializeField]
    DNATut dnaTutObj;

    string goodIntro = ", we discovered a mutated virus that can infect a lot of people. We have to neutralize it as soon as possible!";
    string evilIntro = ", a new Vaccine was created that can cure a lot of people. We cannot let this happen. We have to neutralize it as fast as we can!";
    string outrowinStart = "Congratulations! You successfully neutralized the ";
    string outroloseStart = "You failed to neutralize the ";
    string outrowinEnd = ". It will not be a problem any longer. You earned ";
    string outroloseEnd = ". It will surely set us back a little from our goal. You lost ";

    /// <summary>
    /// Seconds left; the display truncates to an int, so it shows 20 almost at once.
    /// </summary>
    float gameTimer = 21f;
    /// <summary>
    /// The lights change every maxTimer seconds.
    /// </summary>
    float lightTimer = 0.5f;
    float maxTimer = 0.5f;
    bool firstStage = true;


    // Use this for initialization
    void Start () {  
        // Looks the engine up by object name, so the scene must contain an object called
        // GameEngine.
        engine = (GameEngine)GameObject.Find ("GameEngine").GetComponent ("GameEngine");
        SoundManager.instance.DNAGame ();

        engine.pauseTime ();
        engine.disableFunds ();
        engine.disableMorality ();
        engine.disableSpeedOptions ();
        // Morality above zero counts as good; zero takes the evil intro.
        isGood = engine.player.getMorality () > 0;
        string name;
        if (engine.player.getGender ()) {
            name = "Mr. ";
        } else {
            name = "Ms. ";
        }
        if (isGood) {
            secText.text = name + engine.player.getName () + goodIntro;
        } else {
            secText.text = name + engine.player.getName () + evilIntro;
        }

        lights = new Image[4];
        lights [0] = light1;
        lights [1] = light2;
        lights [2] = light3;
        lights [3] = light4;

        Transform[] starts = new Transform[3];
        starts [0] = start1;
        starts [1] = start2;
        starts [2] = start3;

        // Shuffled so that the three strand pieces start in a random order of slots.
        ShuffleArray <Transform>(starts);
        this.dna1.SetStart (starts [0]);
        this.dna2.SetStart (starts [1]);
        this.dna3.SetStart (starts [2]);

        setUpParts ();
    }
    void setUpParts(){
        ArrayList parts = new ArrayList ();

        parts.Add (greentop1);
        parts.Add (greentop2);
        parts.Add (greenbot1);
        parts.Add (greenbot2);
        parts.Add (orangetop1);
        parts.Add (orangetop2);
        parts.Add (orangebot1);
        parts.Add (orangebot2);
        parts.Add (yellowtop1);
        parts.Add (yellowtop2);
        parts.Add (yellowbot1);
        parts.Add (yellowbot2);

        // Random.Range(1,5) gives 1..4 and picks a slot. Case 1 shows the bottom-1 half as already
        // placed, removes its piece from the pool, and makes top 1 the piece to drag to its slot.
        // The orange and yellow switches below follow the same pattern.
        int greenChosen = Random.Range (1, 5);

        switch(greenChosen){
        case 1:
            pgreenbot1.enabled = true;
            parts.Remove (greenbot1);
            greentop1.SetTarget (pgreentop1.transform);
            firstPart = greentop1;
            break;
        case 2:
            pgreenbot2.enabled = true;
            parts.Remove (greenbot2);
            greentop2.SetTarget (pgreentop2.transform);
            firstPart = greentop2;
            break;
        case 3:
            pgreentop1.enabled = true;
            parts.Remove (greentop1);
            greenbot1.SetTarget (pgreenbot1.transform);
            firstPart = greenbot1;
            break;
        case 4:
            pgreentop2.enabled = true;
            parts.Remove (greentop2);
            greenbot2.SetTarget (pgreenbot2.transform);
            firstPart = greenbot2;
            break;
        }

        int orangeChosen = Random.Range (1, 5);

        switch(orangeChosen){
        case 1:
            porangebot1.enabled = true;
            parts.Remove (orangebot1);
            orangetop1.SetTarget (porangetop1.transform);
            secondPart = orangetop1;
            break;
        case 2:
            porangebot2.enabled = true;
            parts.Remove (orangebot2);
            orangetop2.SetTarget (porangetop2.transform);
            secondPart = orangetop2;
            break;
        case 3:
            porangetop1.enabled = true;
            parts.Remove (orangetop1);
            orangebot1.SetTarget (porangebot1.transform);
            secondPart = orangebot1;
            break;
        case 4:
            porangetop2.enabled = true;
            parts.Remove (orangetop2);
            orangebot2.SetTarget (porangebot2.transform);
            secondPart = orangebot2;
            break;
        }

        int yellowChosen = Random.Range (1, 5);

        switch(yellowChosen){
        case 1:
            pyellowbot1.enabled = true;
            parts.Remove (yellowbot1);
            yellowtop1.SetTarget (pyellowtop1.transform);
            thirdPart = yellowtop1;
            break;
        case 2:
            pyellowbot2.enabled = true;
            parts.Remove (yellowbot2);
            yellowtop2.SetTarget (pyellowtop2.transform);
            thirdPart = yellowtop2;
            break;
        case 3:
            pyellowtop1.enabled = true;
            parts.Remove (yellowtop1);
            yellowbot1.SetTarget (pyellowbot1.transform);
            thirdPart = yellowbot1;
            break;
        case 4:
            pyellowtop2.enabled = true;
            parts.Remove (yellowtop2);
            yellowbot2.SetTarget (pyellowbot2.transform);
            thirdPart = yellowbot2;
            break;
        }

        Transform[] pstars = new Transform[9];
        pstars [0] = pstart1;
        pstars [1] = pstart2;
        pstars [2] = pstart3;
        pstars [3] = pstart4;
        pstars [4] = pstart5;
        pstars [5] = pstart6;
        pstars [6] = pstart7;
        pstars [7] = pstart8;
        pstars [8] = pstart9;

        // Twelve parts minus one per colour leaves exactly nine, which the fixed loop of 9 depends
        // on; the parts stay frozen until the first stage is done.
        placeabpleparts = (DragnDrop[]) parts.ToArray(typeof(DragnDrop));
        ShuffleArray <DragnDrop>(placeabpleparts);
        for(int i = 0; i < 9; i++){
            DragnDrop dnd = placeabpleparts [i];
            dnd.canMove = false;
            dnd.SetStart (pstars [i]);
        }
    }

    /// <summary>
    /// Fisher–Yates shuffle: the integer Random.Range excludes its upper bound, so rnd is 0..i, and
    /// the last step (i = 0) swaps an element with itself.
    /// </summary>
    public static void ShuffleArray<T>(T[] arr) {

        for (int i = arr.Length - 1; i >= 0; i--) {

            int rnd = Random.Range (0, i + 1);
            T temp = arr[i];
            arr[i] = arr[rnd];
            arr[rnd] = temp;
        }

    }

    // Update is called once per frame
    void Update () {
        if (!running){
            return;
        }
        gameTimer -= Time.deltaTime;
        timerDisp.text = string.Empty + (int)gameTimer;
        // EndGame runs once on timeout, since running is cleared and Update returns at once, so a
        // piece fixed in the same frame cannot end the game a second time.
        if(gameTimer <= 0f){
            EndGame ();
            running = false;
            return;
        }

        // First stage: once none of the three strand pieces can move, all nine parts are freed.
        if(firstStage){
            if(!dna1.canMove && !dna2.canMove && !dna3.canMove){
                for(int i = 0; i < 9;i++){
                    placeabpleparts [i].canMove = true;
                }
                firstStage = false;
            }
        } else {
            // From then on, each frame checks the three target pieces; when all are fixed, the
            // success sound plays and the game ends as a win.
            if (!firstPart.canMove && !secondPart.canMove && !thirdPart.canMove) {
                SoundManager.instance.playFX (successFX);
                won = true;
                EndGame ();
                running = false;
            }
        }
        // Every half second, one light chosen at random is switched off and the other three on.
        if (lightTimer <= 0f) {
            int lightOff = Random.Range (0, 4);
            for (int i = 0; i < 4; i++) {
                if (i == lightOff) {
                    lights[i].enabled = false;
                } else {
                    lights[i].enabled = true;
                }
            }
            // Reset happens only when a flicker fires; otherwise the countdown continues.
            lightTimer = maxTimer;
        } else {
            lightTimer -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Replaces Accept and Decline with Okay and shows the instructions.
    /// </summary>
    public void Accept(){
        GameAnalytics.NewDesignEvent ("DNA Game:Accept");
        GameAnalytics.NewProgressionEvent (GAProgressionStatus.Start, "DNA Event");
        secText.text = "Neutralize the DNA strain by dragging each component into the correct slot before time runs out!";
        secAccept.image.enabled = false;
        secDecline.image.enabled = false;
        secOkay.image.enabled = true;
    }

    public void Decline(){
        GameAnalytics.NewDesignEvent ("DNA Game:Decline");
        ExitScene ();
    }

    /// <summary>
    /// The first press starts the tutorial if it has not been seen, handing it the Okay button, and
    /// leaves started false. The next press closes the tutorial and starts the timer. Once started,
    /// the press EndGame makes possible exits the scene.
    /// </summary>
    public void Okay(){
        if (!started) {
            if(!Tutorial.instance.getDNATut()){
                secText.enabled = false;
                dnaTutObj.startTut (secOkay);
            } else {
                secretaryBG.enabled = false;
                secOkay.image.enabled = false;
                secText.enabled = false;
                dnaTutObj.closeTut ();
                started = true;
                running = true;
            }
        } else {
            ExitScene ();
        }
    }

    /// <summary>
    /// With 5000 money the reward or loss is 2000; both casts give the same whole number. A good
    /// player is told of a neutralized virus, an evil one of a vaccine.
    /// </summary>
    public void EndGame(){
        secretaryBG.enabled = true;
        secOkay.image.enabled = true;
        string outro = string.Empty;
        if(won){
            GameAnalytics.NewDesignEvent ("DNA Game:Won");
            outro = outrowinStart;
            if (isGood) {
                outro += "Virus";
            } else {
                outro += "Vaccine";
            }
            outro += outrowinEnd;
            int money = engine.player.getMoney ();
            int reward = (int)(money * 0.2f) + 1000;
            engine.player.giveMoney (reward);
            outro += "$" + reward + "!";
        } else {
            GameAnalytics.NewDesignEvent ("DNA Game:Lost");
            SoundManager.instance.playFX (failureFX);
            outro = outroloseStart;
            if(isGood){
                outro += "Virus";
            } else {
                outro += "Vaccine";
            }
            outro += outroloseEnd;
            int money = engine.player.getMoney ();
            int reward = (int)(money * 0.2f + 1000);
            engine.player.payMoney (reward);
            outro += "$" + reward + "!";
        }
        secText.text = outro;
        secText.enabled = true;
    }

    public void PressButton(){
        SoundManager.instance.PressButton ();
    }

    /// <summary>
    /// Returns to the previous level through the engine.
    /// </summary>
    void ExitScene(){
        engine.loadLastLevel ();
    }

}
