/*
 * Produces client offers on a countdown driven by tick, but only while the player's contract
 * tracker has room. Each offer is made good or bad by a weighted roll on the player's moral level.
 * It targets the population's best type, or a random unlocked type instead, at the highest level
 * the player has unlocked. It gets a random quote matching the type, takes employee bonuses, and
 * is queued in the tracker as a potential contract. The quote arrays are filled once, in the
 * constructor.
 */
using UnityEngine;

public class ContractGenerator {

    //lvl +4 = 100 -+3 = 90 -+2 = 75 -+1 = 65 0 = 50 --
    //lvl -4 = 0 --1 = 45 --2  = 25 --3 = 10 --4 = 0
    int nextContractTimer = 1;
    /// <summary>
    /// Value the timer resets to after each offer, before the employee's client time bonus is
    /// subtracted.
    /// </summary>
    int maxContractTimer = 6;
    GameEngine engine;
    string[] coldQuotes;
    string[] heatQuotes;
    string[] airQuotes;
    string[] waterQuotes;
    string[] antibQuotes;

    //goodguysquotes
    string[] cascadeQuotes;
    string[] polarQuotes;
    string[] tornadoQuotes;
    string[] sparkQuotes;
    string[] influxQuotes;



    /// <summary>
    /// setQuotes must run here, because every create call indexes the quote arrays.
    /// </summary>
    public ContractGenerator(GameEngine engine){
        this.engine = engine;
        setQuotes ();
    }

    /// <summary>
    /// Bad-client arrays hold four quotes and good-client arrays three; lookups use Length, so the
    /// sizes can change freely.
    /// </summary>
    void setQuotes(){
        coldQuotes = new string[4];
        coldQuotes[0] = "\"I need a virus that can survive in low temperatures!\"";
        coldQuotes[1] = "\"They say that nothing lives in the cold. I will show them different!\"";
        coldQuotes[2] = "\"They will not be able to hide, even in the snow!\"";
        coldQuotes[3] = "\"Extreme cold is the perfect cover. Noone will know the truth!\"";

        heatQuotes = new string[4];
        heatQuotes[0] = "\"I need a virus that can survive in high temperatures!\"";
        heatQuotes[1] = "\"Heat kills everything. Thats why I came to you!\"";
        heatQuotes[2] = "\"In the desert, life is hard. We need to make it harder!\"";
        heatQuotes[3] = "\"Heat will burn... the bug will kill!\"";

        airQuotes = new string[4];
        airQuotes[0] = "\"I need a virus that can be transmitted through the air!\"";
        airQuotes[1] = "\"How long can they hold their breath? Sooner or later no one will!\"";
        airQuotes[2] = "\"Forests are destroyed by people.I will stop that!\"";
        airQuotes[3] = "\"The wind is not as innocent as people think!\"";

        waterQuotes = new string[4];
        waterQuotes[0] = "\"I need a virus that can be transmitted through the water!\"";
        waterQuotes[1] = "\"Water is the fountain of life. I will make it the fountain of death!\"";
        waterQuotes[2] = "\"Are you thirsty? Better not to be!\"";
        waterQuotes[3] = "\"Need to take a shower? So do most people!\"";

        antibQuotes = new string[4];
        antibQuotes[0] = "\"I need a virus that is strong against antibiotics!\"";
        antibQuotes[1] = "\"A bomb in populated area is good! A virus is better!\"";
        antibQuotes[2] = "\"An effective virus is where most people gather!\"";
        antibQuotes[3] = "\"What we need is less people in cities. They are too crowded!\"";


        cascadeQuotes = new string[3];
        cascadeQuotes[0] = "\"I need a vaccine that can live in high temperatures!\"";
        cascadeQuotes[1] = "\"The life in the desert is hard. They need our help!\"";
        cascadeQuotes[2] = "\"The hot weather transmits the disease faster. We have to act!\"";

        polarQuotes = new string[3];
        polarQuotes[0] = "\"I need a vaccine that can live in low temperatures!\"";
        polarQuotes[1] = "\"Those people up north really need our help!\"";
        polarQuotes[2] = "\"There's a virus that withstands the extreme cold. We have to do something!\"";

        tornadoQuotes = new string[3];
        tornadoQuotes[0] = "\"I need a vaccine that can be transmitted through air!\"";
        tornadoQuotes[1] = "\"The countryside is so much neglected. Lets make a difference!\"";
        tornadoQuotes[2] = "\"There are enough hardships in the countryside. They need our help!\"";

        sparkQuotes = new string[3];
        sparkQuotes[0] = "\"I need a vaccine that can be transmitted through water!\"";
        sparkQuotes[1] = "\"Moisture and mosquitos are enough. Lets help these poor people!\"";
        sparkQuotes[2] = "\"After a tropical storm this is the best way to help!\"";

        influxQuotes = new string[3];
        influxQuotes[0] = "\"I need a vaccine that can be transmitted through touch!\"";
        influxQuotes[1] = "\"The best way to help is to target where most people live!\"";
        influxQuotes[2] = "\"There is a new epidemic in populated areas. Lets do it!\"";
    }

    /// <summary>
    /// With the potential queue full, the whole tick is skipped, so the timer pauses instead of
    /// running down.
    /// </summary>
    public void tick(){
        if(!engine.player.contractTracker.hasRoomForPotContracts()){
            return;
        }

        if(nextContractTimer > 0){
            nextContractTimer--;
        } else {
            int moralLevel = engine.player.getMoralLevel ();
            int chanceToBe = 50;
            // chanceToBe is the percent chance of a good offer; moral level 0 and any value
            // outside ±4 keep the default 50.
            switch(moralLevel){
            case 4:
                chanceToBe = 100;
                break;
            case 3:
                chanceToBe = 90;
                break;
            case 2:
                chanceToBe = 75;
                break;
            case 1:
                chanceToBe = 65;
                break;
            case -1:
                chanceToBe = 45;
                break;
            case -2:
                chanceToBe = 25;
                break;
            case -3:
                chanceToBe = 10;
                break;
            case -4:
                chanceToBe = 0;
                break;
            default:
                break;
            }
            // The integer Random.Range excludes its upper bound, so the roll is 1..99: a chance of
            // 100 always yields a good offer and 0 always a bad one, while 50 gives 50 in 99.
            int goodOrBad = Random.Range (1, 100);
            if(goodOrBad <= chanceToBe){
                Vaccine.Category bestType = engine.population.getBestVaccineType ();
                createGoodContract(moralLevel, bestType);
            } else {
                Virus.StrengthType bestType = engine.population.getBestVirusType();
                createBadContract(moralLevel, bestType);
            }
            // With an employee time bonus of 2, the next offer comes after 4 idle ticks; a bonus
            // of 6 or more leaves the timer at or below zero, so the next tick with room spawns
            // again.
            nextContractTimer = maxContractTimer;
            if(engine.player.hasEmployee){
                nextContractTimer -= engine.player.employee.getClientTimeBonus ();
            }
        }
    }

    /// <summary>
    /// A moral level below 1 is raised to 1 for the sprite folder. Random.Range(1,3) returns 1 or
    /// 2, so half the time a random unlocked vaccine replaces the best type even when the best type
    /// is unlocked.
    /// </summary>
    public void createGoodContract(int lvl, Vaccine.Category type){
        if(lvl < 1){
            lvl = 1;
        }
        if(!engine.player.hasVaccineUnlocked(type,1) || Random.Range(1,3) < 2){
            type = engine.player.GetRandomUnlockedVaccine();
        }
        // Checks levels from 4 down, so the highest unlocked level wins; 1 is the fallback.
        int vLvl = 1;
        if (engine.player.hasVaccineUnlocked (type, 4)) {
            vLvl = 4;
        } else if (engine.player.hasVaccineUnlocked (type, 3)) {
            vLvl = 3;
        } else if (engine.player.hasVaccineUnlocked (type, 2)) {
            vLvl = 2;
        }
        Contract cont = new Contract(type, vLvl, lvl, getRandomGoodQuote(type));
        // The bonus is applied before queueing, so the offer the player sees already carries the
        // longer deadline and the higher pay.
        if(engine.player.hasEmployee){
            cont.addBonus (engine.player.employee);
        }
        engine.player.contractTracker.addPotentialContract (cont);
    }

    /// <summary>
    /// A moral level above -1 is lowered to -1. Unlike good offers, the type is replaced only when
    /// level 1 of the best virus type is locked.
    /// </summary>
    public void createBadContract(int lvl, Virus.StrengthType type){
        if(lvl > -1){
            lvl = -1;
        } 
        if(!engine.player.hasVirusUnlocked(type,1)){
            type = engine.player.GetRandomUnlockedVirus();
        }
        int vLvl = 1;
        if (engine.player.hasVirusUnlocked (type, 4)) {
            vLvl = 4;
        } else if (engine.player.hasVirusUnlocked (type, 3)) {
            vLvl = 3;
        } else if (engine.player.hasVirusUnlocked (type, 2)) {
            vLvl = 2;
        }

        // Same highest-level choice as for vaccines, then the same bonus-and-queue steps.
        Contract cont = new Contract(type, vLvl, lvl, getRandomEvilQuote(type));
        if(engine.player.hasEmployee){
            cont.addBonus (engine.player.employee);
        }
        engine.player.contractTracker.addPotentialContract (cont);
    }
    /// <summary>
    /// A type without a case returns an empty quote.
    /// </summary>
    string getRandomEvilQuote(Virus.StrengthType type){
        string quote = string.Empty;
        switch (type) {
        case Virus.StrengthType.Cold:
            quote = coldQuotes [Random.Range (0, coldQuotes.Length)];
            break;
        case Virus.StrengthType.Air:
            quote = airQuotes [Random.Range (0, airQuotes.Length)];
            break;
        case Virus.StrengthType.Heat:
            quote = heatQuotes [Random.Range (0, heatQuotes.Length)];
            break;
        case Virus.StrengthType.Water:
            quote = waterQuotes [Random.Range (0, waterQuotes.Length)];
            break;
        case Virus.StrengthType.Antibiotics:
            quote = antibQuotes [Random.Range (0, antibQuotes.Length)];
            break;
        }
        return quote;
    }
    /// <summary>
    /// Same pattern for vaccine categories; an unmatched category also yields an empty string.
    /// </summary>
    string getRandomGoodQuote(Vaccine.Category type){
        string quote = string.Empty;
        switch (type) {
        case Vaccine.Category.Polar:
            quote = polarQuotes [Random.Range (0, polarQuotes.Length)];
            break;
        case Vaccine.Category.Tornado:
            quote =  tornadoQuotes [Random.Range (0, tornadoQuotes.Length)];
            break;
        case Vaccine.Category.Cascade:
            quote =  cascadeQuotes [Random.Range (0, cascadeQuotes.Length)];
            break;
        case Vaccine.Category.Spark:
            quote =  sparkQuotes [Random.Range (0, sparkQuotes.Length)];
            break;
        case Vaccine.Category.Influx:
            quote =  influxQuotes [Random.Range (0, influxQuotes.Length)];
            break;
        }
        return quote;
    }
}
