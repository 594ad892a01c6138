/*
 * Holds one client order for either a virus (bad client) or a vaccine (good client). Each order
 * has a deadline, a later final deadline, a payout and the minimum effect the delivered product
 * must reach. One constructor of each kind derives deadlines, pay, target population and sprite
 * from the level. The other rebuilds an order from stored values. tick counts the deadlines down,
 * and getPayout(VirVac) scales the pay by how close a delivered product came to that minimum.
 */
using UnityEngine;

public class Contract {

    private bool isGood;
    private Virus.StrengthType virType;
    private Vaccine.Category vacType;
    private int vLvl; //1-4
    /// <summary>
    /// Added to the level to give the first deadline in ticks: level 2 gives a deadline of 6 and a
    /// final deadline of 12.
    /// </summary>
    private int timeAdd = 4;
    public Sprite clientImage;

    //customer
    private Population.PopType poptype;
    private int deadLine;
    private int finaldeadLine;
    private int payout;
    private string spritePath;
    private float minKill;
    private float minCure;
    private string quote;

    /// <summary>
    /// Builds a bad contract from scratch: deadline is level + 4, the final deadline is twice that,
    /// pay is four times the virus price for that level, and minKill comes from a reference Virus
    /// of the same type, level and population. A product as strong as that reference earns full
    /// pay. findSprite runs after isGood is set because the sprite folder depends on it.
    /// </summary>
    public Contract(Virus.StrengthType vType, int vlvl, int moralLevel, string quote){
        isGood = false;
        virType = vType;
        vLvl = vlvl;
        deadLine = vLvl + timeAdd;
        finaldeadLine = deadLine * 2;
        payout = Virus.findPrice (vType, vlvl)*4;
        poptype = Population.bestPopulation (vType);
        findSprite (moralLevel);

        Virus v = new Virus (vType, vlvl, poptype);
        minKill = v.finalDeathAmt;
        this.quote = quote;
    }
    /// <summary>
    /// Rebuilds a bad contract from stored values, loading the sprite from the given path instead
    /// of picking one at random; minKill is still recomputed from a fresh Virus.
    /// </summary>
    public Contract(Virus.StrengthType vType, int vlvl, int deadL, int fdeadL, string spritePath, Population.PopType popT, int pay, string quote){
        isGood = false;
        virType = vType;
        vLvl = vlvl;
        deadLine = deadL;
        finaldeadLine = fdeadL;
        this.clientImage = Resources.Load<Sprite> (spritePath);
        this.spritePath = spritePath;
        poptype = popT;
        payout = pay;
        Virus v = new Virus (vType, vlvl, poptype);
        minKill = v.finalDeathAmt;
        this.quote = quote;
    }
    /// <summary>
    /// Good counterpart of the generated constructor: pay is twelve times the vaccine price, and
    /// minCure is the cure percent of a reference Vaccine.
    /// </summary>
    public Contract(Vaccine.Category vType, int vlvl, int moralLevel, string quote){
        isGood = true;
        vacType = vType;
        vLvl = vlvl;
        deadLine = vLvl + timeAdd;
        finaldeadLine = deadLine * 2;
        payout = Vaccine.findPrice (vType, vlvl)*12;
        poptype = Population.bestPopulation (vType);
        findSprite (moralLevel);

        Vaccine v = new Vaccine (vType, vlvl, poptype);
        minCure = v.curePercent;
        this.quote = quote;
    }
    public Contract(Vaccine.Category vType, int vlvl, int deadL, int fdeadL, string spritePath, Population.PopType popT, int pay, string quote){
        isGood = true;
        vacType = vType;
        vLvl = vlvl;
        deadLine = deadL;
        finaldeadLine = fdeadL;
        this.clientImage = Resources.Load<Sprite> (spritePath);
        this.spritePath = spritePath;
        poptype = popT;
        payout = pay;
        Vaccine v = new Vaccine (vType, vlvl, poptype);
        minCure = v.curePercent;
        this.quote = quote;
    } 
    /// <summary>
    /// deadLine stops at zero, but finaldeadLine keeps falling; ContractTracker removes the
    /// contract when it reaches zero.
    /// </summary>
    public void tick(){
        if (deadLine > 0) {
            deadLine--;
        }
        finaldeadLine--;
    }


    /// <summary>
    /// Bonuses are fractions and only the first deadline grows: deadline 6 with bonus 0.5 becomes
    /// 9, while deadline 5 with bonus 0.1 gains nothing after the int cast.
    /// </summary>
    public void addBonus(Salesman emp){
        float deadBonus = emp.getDeadlineBonus ();
        float moneyBonus = emp.getContractPriceBonus ();
        deadLine += (int)(deadLine * deadBonus);

        payout += (int)(payout * moneyBonus);
    }
    public int getPayout(){
        return this.payout;
    }
    public string getQuote(){
        return this.quote;
    }
    /// <summary>
    /// Meeting the minimum earns the full payout. Otherwise the product's own value is scaled by
    /// the fraction reached and capped at the payout, e.g. minCure 80, cure 40, value 1000 gives
    /// 500. Any non-Vaccine takes the Virus branch.
    /// </summary>
    public int getPayout(VirVac virvac){
        int pay = 0;
        if(virvac is Vaccine){
            Vaccine v = virvac as Vaccine;
            if (v.curePercent >= minCure) {
                pay = payout;
            } else {
                pay = (int)((v.curePercent / minCure) * v.getValue ());
                if (pay >= payout) {
                    pay = payout;
                } 
            }
        } else {
            Virus v = virvac as Virus;
            if (v.finalDeathAmt >= minKill) {
                pay = payout;
            } else {
                pay = (int)((v.finalDeathAmt / minKill) * v.getValue ());
                if (pay >= payout) {
                    pay = payout;
                } 
            }
        }
        return pay;
    }

    public bool getMorality(){
        return isGood;
    }
    public int getTimeLeft(){
        return deadLine;
    }
    public int getfinalTimeLeft(){
        return finaldeadLine;
    }
    public Population.PopType getPopTarget(){
        return poptype;
    }
    /// <summary>
    /// Builds "Cients/Good|Bad/&lt;absolute level&gt;/&lt;1..4&gt;"; the absolute value maps
    /// negative bad-client levels onto the same folder numbers. For example, bad, level -3 and a
    /// roll of 2 give "Cients/Bad/3/2".
    /// </summary>
    public void findSprite(int lvl){
        string filePath = "Cients/";
        if(isGood){
            filePath += "Good/";
        } else {
            filePath += "Bad/";
        }
        int lvlVal = Mathf.Abs (lvl);
        filePath += lvlVal + "/";
        int viewVal = Random.Range(1,5);
        filePath += viewVal + string.Empty;
        this.spritePath = filePath;
        clientImage = Resources.Load<Sprite> (filePath);
    }
    public string getSpritePath(){
        return spritePath;
    }
    public Vaccine.Category getVacType(){
        return vacType;
    }
    public Virus.StrengthType getVirType(){
        return virType;
    }
    public int getvLvL(){
        return vLvl;
    }
    /// <summary>
    /// Rejects only a vaccine for a bad client or a virus for a good one; any other VirVac passes.
    /// </summary>
    public bool canSell(VirVac toCheck){
        if(toCheck is Vaccine && !isGood){
            return false;
        }
        if (toCheck is Virus && isGood) {
            return false;
        }
        return true;
    }
}
