/*
 * Writes one whole game session into Unity's PlayerPrefs key-value store and rebuilds it later, in
 * one of three slots chosen by a key prefix: "A-" for the autosave, "M-" and "M2-" for the two
 * manual saves. Save reads the engine's player, contracts, storage, upgrades, population, date,
 * tutorial flags, saved vaccine parts, event state and sales scores. It stores each value under
 * the prefix plus a fixed key text, and list entries under prefix, index, then key text. Load
 * reads the same keys back, builds new Player, Storage, ContractTracker, Population, DateTracker
 * and EventTracker objects, passes them to engine.loadData, and then restores tutorial flags and
 * saved components. Booleans are stored as 0/1 ints and optional parts are guarded by flag keys,
 * so every write in Save needs a matching read in Load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// All members are static and work directly on PlayerPrefs, so saving twice with the same prefix
/// overwrites that slot key by key; keys the later save does not write keep their old values.
/// </summary>
public static class SaveGame
{
    /*
     #########
     ########
     #### KEYS ####
     ########
     #########

     */

   // -------------------------
   //  Player Data Keys
   // -------------------------
   static string playerName = "PlayerName";
   /// <summary>
   /// Each of these strings is only a suffix. The stored key is the slot prefix, plus the index for
   /// list entries, plus this text: "M-" + "LabName" gives "M-LabName".
   /// </summary>
   static string labName = "LabName";
   static string gender = "Gender";
   static string totalEarnings = "TotalEarnings";
   static string totalExpenses = "TotalExpenses";
   static string successfulSequences = "SuccessfulSequences";
   static string morality = "Morality";
   static string money = "Money";
   static string hasEmployee = "HasEmployee";
   /// <summary>
   /// Although the variable is named monThisMonth, the key text is "MoneyThisMonth"; only the text
   /// matters for reading saves already written.
   /// </summary>
   static string monThisMonth = "MoneyThisMonth";
   static string chemPoints = "ChemPoints";

   // -------------------------
   //  Employee Keys
   // -------------------------
   static string empID = "EmpID";
   /// <summary>
   /// Employee keys are written only when the HasEmployee flag is true, and Load reads them only
   /// under the same flag.
   /// </summary>
   static string empSalary = "EmpSalary";
   static string empMinSal = "EmpMinSalary";
   static string empWork = "EmpWork";
   static string empSpeech = "EmpSpeech";
   static string empInit = "EmpInit";

   // -------------------------
   //  Contract Keys
   // -------------------------
   static string succContracts = "SuccessfulContracts";
   static string totContracts  = "TotalContracts";
   /// <summary>
   /// Holds the number of active contracts, so Load knows how many indexed entries to read. Two
   /// contracts under "A-" give entries "A-0ContIsGood" and "A-1ContIsGood".
   /// </summary>
   static string numbContracts = "NumContracts";
   /// <summary>
   /// ContIsGood decides which of ContVacType or ContVirType exists for an entry; the other type
   /// key is never written for it.
   /// </summary>
   static string contIsGood    = "ContIsGood";
   static string contVacType   = "ContVacType";
   static string contVirType   = "ContVirType";
   static string contvLvl      = "ContvLvl";
   static string contPopType   = "ContPopType";
   static string contDeadline  = "ContDeadline";
   static string contFinal     = "ContFinalDeadline";
   static string contPayout    = "ContPayout";
   static string contSprite    = "ContSprite";
   static string contQuote     = "ContQuote";

    //Potential contract Keys
    static string potContQuote = "potContQuote";
    /// <summary>
    /// Same layout as the active contract keys, but with its own key text so both lists can be held
    /// in one slot without clashing.
    /// </summary>
    static string potNumContracts = "potNumContracts";
    static string potContIsGood = "potContIsGood";
    static string potContVacType = "potContVacType";
    static string potContVirType = "potContVirType";
    static string potContvLvl = "potContvLvl";
    static string potContPopType = "potContPopType";
    static string potContDeadline = "potContDeadline";
    static string potContFinal = "potContFinalDeadline";
    static string potContPayout = "potContPayout";
    static string potContSprite = "potContSprite";

    // -------------------------
    //  Storage Keys
    // -------------------------
    static string storageSize = "StorageSize";
   static string storageTime = "StorageTime";
   /// <summary>
   /// When this flag is 1, no other key for that storage slot is written or read.
   /// </summary>
   static string storSlotIsNull = "StorSlotIsNull";
   /// <summary>
   /// Selects between the virus keys and the three vaccine part groups for a storage slot.
   /// </summary>
   static string storSlotIsVirus = "StorSlotIsVirus";
   static string storVirStrengthType = "StorVirStrengthType";
   static string storVirSymptomType = "StorVirSymptomType";
   static string storVirStrengthLvl = "StorVirStrengthLvl";
   static string storVirSymptomLvl = "StorVirSymptomLvl";
   static string storVirhasSymptom = "StorVirHasSymptom";
   /// <summary>
   /// Top, Mid and Bot stand for the vaccine parts at component index 1, 2 and 3.
   /// </summary>
   static string storVacTopCategory = "StorVacTopCategory";
   static string storVacTopLvl = "StorVacTopLvl";
   static string storVacTopAmp = "StorVacTopAmp";
   static string storVacMidCategory = "StorVacMidCategory";
   static string storVacMidLvl = "StorVacMidLvl";
   static string storVacMidAmp = "StorVacMidAmp";
   static string storVacBotCategory = "StorVacBotCategory";
   static string storVacBotLvl = "StorVacBotLvl";
   static string storVacBotAmp = "StorVacBotAmp";
   static string storPrice = "StorPrice";
   static string storTimeLeft = "StorTimeLeft";
   static string storFinished = "StorFinished";

   // -------------------------
   //  Upgrade Keys
   // -------------------------
   static string upResearch = "UpResearch";
   /// <summary>
   /// Each upgrade key pairs with one unlock name passed to UpgradeTracker. The key text and the
   /// unlock name can differ, as "UpLevel4" does for "level", so both must be changed together.
   /// </summary>
   static string upSales = "UpSales";
   static string upCold = "UpColdStorage";
   static string upDeep = "UpDeepStorage";
   static string upLiquid = "UpLiquidStorage";
   static string upGamma = "UpGamma";
   static string upLevel = "UpLevel4";
   static string upExpanded = "UpExpandedStorage";
   static string upExtra = "UpExtraStorage";

   // -------------------------
   //  Population Keys
   // -------------------------
   static string countryLiv = "CountryLiving";
   static string countryInf = "CountryInfected";
   static string countryDead = "CountryDead";
   static string tropicalLiv = "TropicalLiving";
   static string tropicalInf = "TropicalInfected";
   static string tropicalDead = "TropicalDead";
   static string hotLiv = "HotLiving";
   static string hotInf = "HotInfected";
   static string hotDead = "HotDead";
   static string coldLiv = "ColdLiving";
   static string coldInf = "ColdInfected";
   static string coldDead = "ColdDead";
   static string cityLiv = "CityLiving";
   static string cityInf = "CityInfected";
   static string cityDead = "CityDead";
   /// <summary>
   /// These two counts give how many indexed virus and vaccine entries follow in the population
   /// section.
   /// </summary>
   static string popVirCount = "PopVirCount";
   static string popVacCount = "PopVacCount";
   static string popVirCurInf = "PopVirCurInfected";
   static string popVirMaxInf = "PopVirMaxInfected";
   static string popVirMaxDeath = "PopVirMaxDeath";
   static string popvirCurDeath = "PopVirCurDeath";
   static string popVirTarget = "PopVirTarget";
   static string popVacMaxCure = "PopVacMaxCure";
   static string popVacCurCure = "PopVacCurCure";
   static string PopVacTarget = "PopVacTarget";
   /// <summary>
   /// The three PopJudge keys hold population totals. JudgeVirsY and JudgeVacsY hold the player's
   /// yearly virus and vaccine counts, even though they sit in this group.
   /// </summary>
   static string JudgeInf = "PopJudgeInf";
   static string JudgeKil = "PopJudgeKilled";
   static string JudgeCur = "PopJudgeCured";
   static string JudgeVirs = "JudgeVirsY";
   static string JudgeVacs = "JudgeVacsY";

   // -------------------------
   //  Date Keys
   // -------------------------
   static string dateYear = "DateYear";
   /// <summary>
   /// Date parts are stored as separate ints; Load passes them to DateTracker in month, day, year
   /// order.
   /// </summary>
   static string dateMonth = "DateMonth";
   static string dateDay = "DateDay";
   static string dateCount = "DateDaycount";
   static string dateDNAMonth = "DateDNAMonth";

   // -------------------------
   //  Tutorial Keys
   // -------------------------
   static string tutIntro = "IntroTut";
   /// <summary>
   /// One 0/1 flag per tutorial; Load acts only on the flags that are 1.
   /// </summary>
   static string tutVac   = "VacTut";
   static string tutVir   = "VirTut";
   static string tutStor  = "StorTut";
   static string tutLab   = "LabTut";
   static string tutCont  = "ContractTut";
   static string tutDNA   = "DNATut";
   static string tutLiq   = "LiquidTut";
   static string tutPostLiq = "PostLiqTut";

   // -------------------------
   //  Save Keys
   // -------------------------
   static string saveUpperNull = "SavedUpperNull";
   /// <summary>
   /// Each of the three saved components has a null flag. Its type, level and amp keys are written
   /// only when the flag is false.
   /// </summary>
   static string saveMiddleNull = "SavedMiddleNull";
   static string saveLowerNull = "SavedLowerNull";
   static string saveUpperAmp = "SavedUpperAmp";
   static string saveMiddleAmp = "SavedMiddleAmp";
   static string saveLowerAmp = "SavedLowerAmp";
   static string saveUpperType = "SavedUpperType";
   static string saveMiddleType = "SavedMiddleType";
   static string saveLowerType = "SavedLowerType";
   static string saveUpperLvl = "SavedUpperLevel";
   static string saveMiddleLvl = "SavedMiddleLevel";
   static string saveLowerLvl = "SavedLowerLevel";

   // -------------------------
   //  Event Tracker Keys
   // -------------------------
   static string eventIndex = "EventIndex";
   /// <summary>
   /// The current event index and whether it was seen are stored as a pair.
   /// </summary>
   static string eventSeen = "EventSeen";

   // -------------------------
   //  Sales Keys
   // -------------------------
   static string salesScore = "SalesScore";

   /*
    #########
    ########
    #### FILES ####
    ########
    #########

    */
   /*****************************************
    * Autosave operations
    *****************************************/
   public static void AutoSave(GameEngine engine)
   {
      // Same layout as the manual saves; only the "A-" prefix differs, so the slots never share
      // keys.
      Save("A-",engine);
   }

   /*****************************************
    * Manual Save 1
    *****************************************/
   public static void ManualSave1(GameEngine engine)
   {
      // First manual slot, stored under the "M-" prefix.
      Save("M-", engine);
   }

   /*****************************************
    * Manual Save 2
    *****************************************/
   public static void ManualSave2(GameEngine engine)
   {
      // Second manual slot. Its "M2-" keys differ from "M-" keys at the second character, so the
      // two manual slots do not collide.
      Save("M2-", engine);
   }

   /*****************************************
    * Save Operations
    *****************************************/
   public static void Save(string prefix, GameEngine engine)
   {
      /*****************************************
       *  Player Data
       *****************************************/

      PlayerPrefs.SetString(prefix + playerName, engine.player.getName());
      // The PlayerName key written just above is the one the has*Save checks and the slot info
      // helpers read, so a slot counts as present once that key exists.
      PlayerPrefs.SetString(prefix + labName, engine.player.getLabName());
      // Gender goes through SetBool, so it is stored as 1 for true and 0 for false.
      SetBool(prefix + gender, engine.player.getGender());
      PlayerPrefs.SetInt(prefix + totalEarnings, engine.player.getTotalEarnings());
      PlayerPrefs.SetInt(prefix + totalExpenses, engine.player.getTotalExpenses());
      PlayerPrefs.SetInt(prefix + successfulSequences, engine.player.getSuccessfulSequences());
      PlayerPrefs.SetInt(prefix + morality, engine.player.getMorality());
      PlayerPrefs.SetInt(prefix + money, engine.player.getMoney());
      PlayerPrefs.SetInt(prefix + monThisMonth, engine.player.getMoneyThisMonth());
      SetBool(prefix + hasEmployee, engine.player.hasEmployee);
      // The yearly vaccine and virus counts come from the player but are stored under the Judge
      // key texts.
      PlayerPrefs.SetInt(prefix + JudgeVacs, engine.player.getVaccinesThisYear());
      PlayerPrefs.SetInt(prefix + JudgeVirs, engine.player.getVirusesThisYear());
      PlayerPrefs.SetInt(prefix + chemPoints, engine.player.getChemPoints());
      // When this flag is false, employee keys left by an earlier save in this slot stay in
      // PlayerPrefs; Load ignores them because it checks the flag first.
      if (engine.player.hasEmployee)
      {
         PlayerPrefs.SetInt(prefix + empID, engine.player.employee.getID());
         PlayerPrefs.SetInt(prefix + empSalary, engine.player.employee.getSalary());
         PlayerPrefs.SetInt(prefix + empMinSal, engine.player.employee.getMinSalary());
         PlayerPrefs.SetInt(prefix + empWork, engine.player.employee.getWorkaholic());
         PlayerPrefs.SetInt(prefix + empSpeech, engine.player.employee.getSpeech());
         PlayerPrefs.SetInt(prefix + empInit, engine.player.employee.getInitiative());
      }
      PlayerPrefs.SetInt(prefix + succContracts, engine.player.contractTracker.getSuccessfulContracts());
      PlayerPrefs.SetInt(prefix + totContracts, engine.player.contractTracker.getTotalContracts());
      ContractTracker theTracker = engine.player.contractTracker;
      // The count is written before the entries so Load can size its loop without scanning keys.
      int numContracts = theTracker.getCount();

      PlayerPrefs.SetInt(prefix + numbContracts, numContracts);

      // Entries are keyed by position: with 2 contracts under "A-", this writes "A-0ContIsGood"
      // through "A-1ContQuote".
      for(int i = 0; i< numContracts; i++)
      {
         Contract theContract = theTracker.getContract(i);
         bool isGood = theContract.getMorality();
         SetBool(prefix + i + contIsGood, isGood);
         // Only the type key that matches the morality is written; Load reads back that same key,
         // chosen by the stored ContIsGood flag.
         if (isGood)
         {
            PlayerPrefs.SetInt(prefix + i + contVacType, (int)theContract.getVacType());
         } else
         {
            PlayerPrefs.SetInt(prefix + i + contVirType, (int)theContract.getVirType());
         }
         PlayerPrefs.SetInt(prefix + i + contvLvl, theContract.getvLvL());
         PlayerPrefs.SetInt(prefix + i + contPopType, (int)theContract.getPopTarget());
         PlayerPrefs.SetInt(prefix + i + contDeadline, theContract.getTimeLeft());
         PlayerPrefs.SetInt(prefix + i + contFinal, theContract.getfinalTimeLeft());
         PlayerPrefs.SetInt(prefix + i + contPayout, theContract.getPayout());
         PlayerPrefs.SetString(prefix + i + contSprite, theContract.getSpritePath());
         PlayerPrefs.SetString(prefix + i + contQuote, theContract.getQuote());
      }

      // Potential contracts come from an array, and its Length becomes the stored count.
      Contract[] potContract = theTracker.getPotentialContracts();
      int potCount = potContract.Length;

      PlayerPrefs.SetInt(prefix + potNumContracts, potCount);

      // Same per-entry layout as the active contracts, under the pot key texts.
      for (int i = 0; i < potCount; i++)
      {
         Contract theContract = potContract[i];
         bool isGood = theContract.getMorality();
         SetBool(prefix + i + potContIsGood, isGood);
         if (isGood)
         {
            PlayerPrefs.SetInt(prefix + i + potContVacType, (int)theContract.getVacType());
         } else
         {
            PlayerPrefs.SetInt(prefix + i + potContVirType, (int)theContract.getVirType());
         }
         PlayerPrefs.SetInt(prefix + i + potContvLvl, theContract.getvLvL());
         PlayerPrefs.SetInt(prefix + i + potContPopType, (int)theContract.getPopTarget());
         PlayerPrefs.SetInt(prefix + i + potContDeadline, theContract.getTimeLeft());
         PlayerPrefs.SetInt(prefix + i + potContFinal, theContract.getfinalTimeLeft());
         PlayerPrefs.SetInt(prefix + i + potContPayout, theContract.getPayout());
         PlayerPrefs.SetString(prefix + i + potContSprite, theContract.getSpritePath());
         PlayerPrefs.SetString(prefix + i + potContQuote, theContract.getQuote());
      }


      /*****************************************
       *  Storage
       *****************************************/
      Storage theStorage = engine.player.storage;
      // The storage size is written even when slots are empty, because Load builds an array of
      // exactly this length.
      int storageSizeCount = theStorage.getSize();

      PlayerPrefs.SetInt(prefix + storageSize, storageSizeCount);
      PlayerPrefs.SetInt(prefix + storageTime, theStorage.getStorageTime());

      for(int i = 0; i < storageSizeCount; i++)
      {
         VirVac Stored = theStorage.getStored(i);
         // IsNull calls a method on the slot inside a try/catch, so any exception, not only a null
         // reference, marks the slot as empty.
         bool isNull = IsNull(Stored);

         SetBool(prefix + i + storSlotIsNull, isNull);

         if (isNull)
         {
            // An empty slot stores only its null flag; skipping here keeps the type, price and
            // time keys from being touched.
            continue;
         }
         // Any slot that is not a Virus is handled in the else branch as a Vaccine.
         if (Stored is Virus) // Storage Has a Virus
         {
            Virus StoredV = Stored as Virus;
            SetBool(prefix + i + storSlotIsVirus, true);
            PlayerPrefs.SetInt(prefix + i + storVirStrengthType, (int)StoredV.getStrengthType());
            PlayerPrefs.SetInt(prefix + i + storVirStrengthLvl, StoredV.getStrengthlvl());
            bool hasSymp = StoredV.hasSymptom;
            SetBool(prefix + i + storVirhasSymptom, hasSymp);

            // Symptom type and level are written only when the virus has a symptom, matching the
            // loadSymptom call in Load.
            if (hasSymp)
            {
               PlayerPrefs.SetInt(prefix + i + storVirSymptomType, (int)StoredV.getSymptomType());
               PlayerPrefs.SetInt(prefix + i + storVirSymptomLvl, StoredV.getSymptomlvl());
            }
         }
         else // Storage has a Vaccine
         {
            Vaccine StoredVac = Stored as Vaccine;
            SetBool(prefix + i + storSlotIsVirus, false);
            // Vaccine parts are read by index 1, 2 and 3. Load passes the same numbers as the last
            // VacComponent argument to rebuild top, middle and bottom.
            PlayerPrefs.SetInt(prefix + i + storVacTopCategory, (int)StoredVac.getCategoryfromIndex(1));
            PlayerPrefs.SetInt(prefix + i + storVacTopLvl, StoredVac.getLvlfromIndex(1));
            PlayerPrefs.SetInt(prefix + i + storVacTopAmp, StoredVac.getAmpfromIndex(1));
 
            PlayerPrefs.SetInt(prefix + i + storVacMidCategory, (int)StoredVac.getCategoryfromIndex(2));
            PlayerPrefs.SetInt(prefix + i + storVacMidLvl, StoredVac.getLvlfromIndex(2));
            PlayerPrefs.SetInt(prefix + i + storVacMidAmp, StoredVac.getAmpfromIndex(2));

            PlayerPrefs.SetInt(prefix + i + storVacBotCategory, (int)StoredVac.getCategoryfromIndex(3));
            PlayerPrefs.SetInt(prefix + i + storVacBotLvl, StoredVac.getLvlfromIndex(3));
            PlayerPrefs.SetInt(prefix + i + storVacBotAmp, StoredVac.getAmpfromIndex(3));
         }
         // Price, time left and finished status are common to viruses and vaccines, so they are
         // written after either branch.
         PlayerPrefs.SetInt(prefix + i + storPrice, Stored.getPrice());
         PlayerPrefs.SetInt(prefix + i + storTimeLeft, Stored.getTimeLeft());
         SetBool(prefix + i + storFinished, Stored.isFinished());
      }

       /*****************************************
       *  Upgrades 
       *****************************************/

      SetBool(prefix + upResearch, UpgradeTracker.hasUnlocked("research"));
      // Each upgrade is saved as a 0/1 flag from UpgradeTracker's unlock state, using the same
      // names that Load passes to unlock.
      SetBool(prefix + upSales, UpgradeTracker.hasUnlocked("sales"));
      SetBool(prefix + upCold, UpgradeTracker.hasUnlocked("cold"));
      SetBool(prefix + upDeep, UpgradeTracker.hasUnlocked("deep"));
      SetBool(prefix + upLiquid, UpgradeTracker.hasUnlocked("liquid"));
      SetBool(prefix + upGamma, UpgradeTracker.hasUnlocked("gamma"));
      SetBool(prefix + upLevel, UpgradeTracker.hasUnlocked("level"));
      SetBool(prefix + upExpanded, UpgradeTracker.hasUnlocked("expanded"));
      SetBool(prefix + upExtra, UpgradeTracker.hasUnlocked("extra"));

      /*****************************************
      *  Population
      *****************************************/
      Population thePop = engine.population;

      // Living, infected and dead counts are stored for each of the five population groups.
      PlayerPrefs.SetInt(prefix + countryLiv, thePop.getCountryLiving());
      PlayerPrefs.SetInt(prefix + countryInf, thePop.getCountryInfected());
      PlayerPrefs.SetInt(prefix + countryDead, thePop.getCountryDead());

      PlayerPrefs.SetInt(prefix + tropicalLiv, thePop.getTropicalLiving());
      PlayerPrefs.SetInt(prefix + tropicalInf, thePop.getTropicalInfected());
      PlayerPrefs.SetInt(prefix + tropicalDead, thePop.getTropicalDead());

      PlayerPrefs.SetInt(prefix + hotLiv, thePop.getHotLiving());
      PlayerPrefs.SetInt(prefix + hotInf, thePop.getHotInfected());
      PlayerPrefs.SetInt(prefix + hotDead, thePop.getHotDead());

      PlayerPrefs.SetInt(prefix + coldLiv, thePop.getColdLiving());
      PlayerPrefs.SetInt(prefix + coldInf, thePop.getColdInfected());
      PlayerPrefs.SetInt(prefix + coldDead, thePop.getColdDead());

      PlayerPrefs.SetInt(prefix + cityLiv, thePop.getCityLiving());
      PlayerPrefs.SetInt(prefix + cityInf, thePop.getCityInfected());
      PlayerPrefs.SetInt(prefix + cityDead, thePop.getCityDead());

      // The cure score and the total infected and killed counts go to the three Judge keys; Load
      // passes them to the Population constructor as killed, infected, cured.
      PlayerPrefs.SetInt(prefix + JudgeCur, thePop.getCureScore());
      PlayerPrefs.SetInt(prefix + JudgeInf, thePop.getTotInfected());
      PlayerPrefs.SetInt(prefix + JudgeKil, thePop.getTotKilled());

      // Population viruses and vaccines

      int popVirCountNum = thePop.getNumVirus();
      // Virus entries store floats for death and infection progress and an int for the target
      // population type.
      PlayerPrefs.SetInt(prefix + popVirCount, popVirCountNum);
      for(int i = 0; i < popVirCountNum; i++)
      {
         Virus curVirus = thePop.GetVirus(i);
         // The max and current values are stored separately; Load gives them back to a Virus
         // constructor that takes deaths, maxDeath, infected, maxInfected, target.
         PlayerPrefs.SetFloat(prefix + i + popVirMaxDeath, curVirus.finalDeathAmt);
         PlayerPrefs.SetFloat(prefix + i + popvirCurDeath, curVirus.curKilled);
         PlayerPrefs.SetFloat(prefix + i + popVirMaxInf, curVirus.maxInfect);
         PlayerPrefs.SetFloat(prefix + i + popVirCurInf, curVirus.curInfected);
         PlayerPrefs.SetInt(prefix + i + popVirTarget, (int)curVirus.getTarget());
      }

      int popVacCountNum = thePop.getNumVaccine();
      // Vaccine entries store the cure percent, the amount cured so far and the target population
      // type.
      PlayerPrefs.SetInt(prefix + popVacCount, popVacCountNum);
      for (int i = 0; i < popVacCountNum; i++)
      {
         Vaccine curVac = thePop.GetVaccine(i);
         PlayerPrefs.SetFloat(prefix + i + popVacMaxCure, curVac.curePercent);
         PlayerPrefs.SetFloat(prefix + i + popVacCurCure, curVac.curCured);
         PlayerPrefs.SetInt(prefix + i + PopVacTarget, (int)curVac.getTarget());
      }

      /*****************************************
      *  Date
      *****************************************/
      PlayerPrefs.SetInt(prefix + dateYear, engine.getYear());
      PlayerPrefs.SetInt(prefix + dateMonth, engine.getMonth());
      PlayerPrefs.SetInt(prefix + dateDay, engine.getDay());
      PlayerPrefs.SetInt(prefix + dateCount, engine.getCount());
      // DNAMonth is saved with the date and handed back as the last DateTracker argument.
      PlayerPrefs.SetInt(prefix + dateDNAMonth, engine.getDNAMonth());

      /*****************************************
      *  Tutorial Flags
      *****************************************/
      SetBool(prefix + tutIntro, Tutorial.instance.getIntroTut());
      // Tutorial state is read from the Tutorial singleton, so Tutorial.instance must exist
      // whenever Save runs.
      SetBool(prefix + tutVac, Tutorial.instance.getVacTut());
      SetBool(prefix + tutVir, Tutorial.instance.getVirTut());
      SetBool(prefix + tutStor, Tutorial.instance.getStorTut());
      SetBool(prefix + tutLab, Tutorial.instance.getLabTut());
      SetBool(prefix + tutCont, Tutorial.instance.getContTut());
      SetBool(prefix + tutDNA, Tutorial.instance.getDNATut());
      SetBool(prefix + tutLiq, Tutorial.instance.getLiqTut());
      SetBool(prefix + tutPostLiq, Tutorial.instance.getPostLiqTut());
      /*****************************************
      *  Save Vaccine
      *****************************************/
      VacComponent SavedVacUpper = engine.player.getSavedVacTop();
      // The player's three saved vaccine components; any of them may be empty and is checked with
      // IsNull.
      VacComponent SavedVacMiddle = engine.player.getSavedVacMid();
      VacComponent SavedVacLower = engine.player.getSavedVacLow();

      // An empty component stores only a true null flag; its type, level and amp keys are skipped.
      if(IsNull(SavedVacUpper))
      {
         SetBool(prefix + saveUpperNull, true);
      } else
      {
         SetBool(prefix + saveUpperNull, false);
         PlayerPrefs.SetInt(prefix + saveUpperType, (int)SavedVacUpper.getType());
         PlayerPrefs.SetInt(prefix + saveUpperLvl, SavedVacUpper.getLevel());
         PlayerPrefs.SetInt(prefix + saveUpperAmp, SavedVacUpper.getAmp());
      }

      if (IsNull(SavedVacMiddle))
      {
         SetBool(prefix + saveMiddleNull, true);
      }
      else
      {
         SetBool(prefix + saveMiddleNull, false);
         PlayerPrefs.SetInt(prefix + saveMiddleType, (int)SavedVacMiddle.getType());
         PlayerPrefs.SetInt(prefix + saveMiddleLvl, SavedVacMiddle.getLevel());
         PlayerPrefs.SetInt(prefix + saveMiddleAmp, SavedVacMiddle.getAmp());
      }

      if (IsNull(SavedVacLower))
      {
         SetBool(prefix + saveLowerNull, true);
      }
      else
      {
         SetBool(prefix + saveLowerNull, false);
         PlayerPrefs.SetInt(prefix + saveLowerType, (int)SavedVacLower.getType());
         PlayerPrefs.SetInt(prefix + saveLowerLvl, SavedVacLower.getLevel());
         PlayerPrefs.SetInt(prefix + saveLowerAmp, SavedVacLower.getAmp());
      }

      /*****************************************
      *  Event Information
      *****************************************/
        PlayerPrefs.SetInt(prefix + eventIndex, engine.eventTracker.getCurEventIndex());
        // Both event values are always written, so Load can build an EventTracker without checking
        // for their presence.
        SetBool(prefix + eventSeen, engine.eventTracker.seenEvent());

        /*****************************************
       *  Sales Score Information
       *****************************************/
        int[] scores = engine.getSalesScores();
        // Exactly six scores are written, so getSalesScores must return at least six entries or
        // the indexing throws.
        for(int i = 0; i < 6; i ++)
        {
            PlayerPrefs.SetInt(prefix + i + salesScore, scores[i]);
        }

        // Forces the values set above to be written to disk now, rather than only when Unity
        // writes PlayerPrefs on quit.
        PlayerPrefs.Save();
   }

    /*
    #########
    ########
    #### LOAD ####
    ########
    #########

    */

    /*****************************************
    * Does Autosave Exist?
    *****************************************/
    public static bool hasAutoSave()
    {
        // Checks only the name key, the first key Save writes for the slot.
        return PlayerPrefs.HasKey("A-" + playerName);
    }

    /*****************************************
    * Does Manual1 Save Exist?
    *****************************************/
    public static bool hasManualSave1()

    {
        // Same check for the "M-" slot.
        return PlayerPrefs.HasKey("M-" + playerName);
    }

    /*****************************************
    * Does Manual2 Save Exist?
    *****************************************/
    public static bool hasManualSave2()

    {
        // Same check for the "M2-" slot.
        return PlayerPrefs.HasKey("M2-" + playerName);
    }

    /*****************************************
    * Loads All from the auto save
    *****************************************/
    public static void LoadAutoSave(GameEngine engine)
   {
      // Reads the "A-" slot; callers can use hasAutoSave to check that the slot exists first.
      Load("A-", engine);
   }

   /*****************************************
    * Loads All from the first manual save
    *****************************************/
   public static void LoadManualSave1(GameEngine engine)
   {
      // Reads the "M-" slot through the shared Load.
      Load("M-", engine);
   }

   /*****************************************
    * Loads All from the second manual save
    *****************************************/
   public static void LoadManualSave2(GameEngine engine)
   {
      // Reads the "M2-" slot through the shared Load.
      Load("M2-", engine);
   }

   /*****************************************
    * Loads all in based on passed in prefix
    *****************************************/
   public static void Load(string prefix, GameEngine engine)
   {
      // ----------------------- ------------------------- -------------------------
      //  As we get data, we do it in the order that the CTor requires.
      // Keep track of the order we retrieve and use it for reference
      // ----------------------- ------------------------- -------------------------
      string name = PlayerPrefs.GetString(prefix + playerName);
      string lab = PlayerPrefs.GetString(prefix + labName);
      // Keys that are missing read as "" for strings and 0 for ints, and so false for bools. An
      // empty slot therefore loads a blank player instead of throwing.
      bool gen = GetBool(prefix + gender);
      int moral = PlayerPrefs.GetInt(prefix + morality);
      int earn = PlayerPrefs.GetInt(prefix + totalEarnings);
      int exp = PlayerPrefs.GetInt(prefix + totalExpenses);
      int seq = PlayerPrefs.GetInt(prefix + successfulSequences);
      int mon = PlayerPrefs.GetInt(prefix + money);
      int vacY = PlayerPrefs.GetInt(prefix + JudgeVacs);
      int virY = PlayerPrefs.GetInt(prefix + JudgeVirs);
      int monThisMon = PlayerPrefs.GetInt(prefix + monThisMonth);

      // The argument order is name, lab, gender, morality, earnings, expenses, sequences, money,
      // yearly vaccines, yearly viruses, money this month. This differs from the order in which
      // Save writes the keys.
      Player theLoadedPlayer = new Player(name, lab, gen, moral, earn, exp, seq, mon, vacY, virY, monThisMon);

      int chemPs = PlayerPrefs.GetInt(prefix + chemPoints);
      // Chem points are not a constructor argument, so they are set on the player after it is
      // built.
      theLoadedPlayer.setChemPoints(chemPs);
      // **************************************
      // Employee
      // **************************************

      bool playerHasEmp = GetBool(prefix + hasEmployee);
      // The employee values are read only when the flag is 1.
      if (playerHasEmp)
      {
         int work = PlayerPrefs.GetInt(prefix + empWork);
         int speech = PlayerPrefs.GetInt(prefix + empSpeech);
         int init = PlayerPrefs.GetInt(prefix + empInit);
         int salary = PlayerPrefs.GetInt(prefix + empSalary);
         int id = PlayerPrefs.GetInt(prefix + empID);
         int minSal = PlayerPrefs.GetInt(prefix + empMinSal);

         // Salesman takes work, speech, initiative, salary, id and minimum salary, in that order.
         Salesman empSales = new Salesman(work, speech, init, salary, id, minSal);
         theLoadedPlayer.Hire(empSales);
      }
      // **************************************
      // Storage
      // **************************************
      int storageSizeInt = PlayerPrefs.GetInt(prefix + storageSize);
      int storageTimeInt = PlayerPrefs.GetInt(prefix + storageTime);
      // The array has the saved slot count; slots flagged as null stay null in it.
      VirVac[] storedData = new VirVac[storageSizeInt];

      for (int i = 0; i < storageSizeInt; i++)
      {
         // The null flag is checked before the virus flag, because Save writes no virus flag for
         // empty slots.
         if (GetBool(prefix + i + storSlotIsNull))
         {
            storedData[i] = null;
         }
         else if (GetBool(prefix + i + storSlotIsVirus))
         {
            Virus.StrengthType vType = (Virus.StrengthType)PlayerPrefs.GetInt(prefix + i + storVirStrengthType);
            int vLvL = PlayerPrefs.GetInt(prefix + i + storVirStrengthLvl);
            int price = PlayerPrefs.GetInt(prefix + i + storPrice);
            int timeleft = PlayerPrefs.GetInt(prefix + i + storTimeLeft);
            bool finished = GetBool(prefix + i + storFinished);

            // The virus is built from its strength values, and its symptom is added afterward only
            // when one was saved.
            Virus storedVirus = new Virus(vType, vLvL, price, timeleft, finished);

            if (GetBool(prefix + i + storVirhasSymptom))
            {
               Virus.SymptomType sType = (Virus.SymptomType)PlayerPrefs.GetInt(prefix + i + storVirSymptomType);
               int sLvl = PlayerPrefs.GetInt(prefix + i + storVirSymptomLvl);

               storedVirus.loadSymptom(sType, sLvl);
            }
            storedData[i] = storedVirus;
         } else // Its a vaccine
         {
            Vaccine.Category topCategory = (Vaccine.Category)PlayerPrefs.GetInt(prefix + i + storVacTopCategory);
            int topLvL = PlayerPrefs.GetInt(prefix + i + storVacTopLvl);
            int topAmp = PlayerPrefs.GetInt(prefix + i + storVacTopAmp);

            Vaccine.Category midCategory = (Vaccine.Category)PlayerPrefs.GetInt(prefix + i + storVacMidCategory);
            int midLvL = PlayerPrefs.GetInt(prefix + i + storVacMidLvl);
            int midAmp = PlayerPrefs.GetInt(prefix + i + storVacMidAmp);

            Vaccine.Category botCategory = (Vaccine.Category)PlayerPrefs.GetInt(prefix + i + storVacBotCategory);
            int botLvL = PlayerPrefs.GetInt(prefix + i + storVacBotLvl);
            int botAmp = PlayerPrefs.GetInt(prefix + i + storVacBotAmp);

            int price = PlayerPrefs.GetInt(prefix + i + storPrice);
            int timeleft = PlayerPrefs.GetInt(prefix + i + storTimeLeft);
            bool finished = GetBool(prefix + i + storFinished);

            // The last argument, 1, 2 or 3, matches the index Save used with getCategoryfromIndex
            // and its sibling getters.
            VacComponent topComp = new VacComponent(topCategory, topLvL, topAmp, 1);
            VacComponent midComp = new VacComponent(midCategory, midLvL, midAmp, 2);
            VacComponent botComp = new VacComponent(botCategory, botLvL, botAmp, 3);

            Vaccine storedVaccine = new Vaccine(topComp, midComp, botComp, price, timeleft, finished);
            storedData[i] = storedVaccine;
         }
      }

      // Storage is rebuilt from size, slot contents and storage time, then attached to the player
      // further down.
      Storage loadedStorage = new Storage(storageSizeInt, storedData, storageTimeInt);


      // **************************************
      // Contracts
      // **************************************
      int numContracts = PlayerPrefs.GetInt(prefix + numbContracts);
      // The successful and total contract counts are separate from the number of stored entries.
      int succ = PlayerPrefs.GetInt(prefix + succContracts);
      int tot = PlayerPrefs.GetInt(prefix + totContracts);

      // Active contracts are collected in saved index order.
      ArrayList contractList = new ArrayList();

      for(int i = 0; i < numContracts; i++)
      {
         string sprite= PlayerPrefs.GetString(prefix + i + contSprite);
         Population.PopType poppy = (Population.PopType)PlayerPrefs.GetInt(prefix + i + contPopType);
         int deadline = PlayerPrefs.GetInt(prefix + i + contDeadline);
         int final = PlayerPrefs.GetInt(prefix + i + contFinal);
         int pay = PlayerPrefs.GetInt(prefix + i + contPayout);
         bool good = GetBool(prefix + i + contIsGood);
         int vlvl = PlayerPrefs.GetInt(prefix + i + contvLvl);
         string quot = PlayerPrefs.GetString(prefix + i + contQuote);

         // A good contract uses the Contract overload that takes a vaccine category; otherwise the
         // virus strength overload is used. The trailing arguments are the same for both.
         if (good) // If its supposed to be a vaccine contract
         {
            Vaccine.Category vac = (Vaccine.Category)PlayerPrefs.GetInt(prefix + i + contVacType);

            Contract loadedContract = new Contract(vac, vlvl, deadline, final, sprite, poppy, pay, quot);
            contractList.Add(loadedContract);
         } else // If its supposed to be a virus contract
         {
            Virus.StrengthType vir = (Virus.StrengthType)PlayerPrefs.GetInt(prefix + i + contVirType);

            Contract loadedContract = new Contract(vir, vlvl, deadline, final, sprite, poppy, pay, quot);
            contractList.Add(loadedContract);
         }

      }

        int potNumContract = PlayerPrefs.GetInt(prefix + potNumContracts);

        // Potential contracts are rebuilt as a Queue in index order, so entry 0 is enqueued first.
        Queue<Contract> potContracts = new Queue<Contract>();

        for (int i = 0; i < potNumContract; i++)
        {
            string sprite = PlayerPrefs.GetString(prefix + i + potContSprite);
            Population.PopType poppy = (Population.PopType)PlayerPrefs.GetInt(prefix + i + potContPopType);
            int deadline = PlayerPrefs.GetInt(prefix + i + potContDeadline);
            int final = PlayerPrefs.GetInt(prefix + i + potContFinal);
            int pay = PlayerPrefs.GetInt(prefix + i + potContPayout);
            bool good = GetBool(prefix + i + potContIsGood);
            int vlvl = PlayerPrefs.GetInt(prefix + i + potContvLvl);
            string quot = PlayerPrefs.GetString(prefix + i + potContQuote);

            if (good) // If its supposed to be a vaccine contract
            {
                Vaccine.Category vac = (Vaccine.Category)PlayerPrefs.GetInt(prefix + i + potContVacType);

                potContracts.Enqueue(new Contract(vac, vlvl, deadline, final, sprite, poppy, pay,quot));
            }
            else // If its supposed to be a virus contract
            {
                Virus.StrengthType vir = (Virus.StrengthType)PlayerPrefs.GetInt(prefix + i + potContVirType);

                potContracts.Enqueue(new Contract(vir, vlvl, deadline, final, sprite, poppy, pay, quot));
            }
        }

        // The tracker gets the active list, the potential queue, the active count and the two
        // contract totals.
        ContractTracker loadedTracker = new ContractTracker(contractList, potContracts, numContracts, succ, tot);

      // The tracker and storage are attached to the player before the player is passed to the
      // engine.
      theLoadedPlayer.LoadObjects(loadedTracker, loadedStorage);
      // **************************************
      // Upgrade Tracker
      // **************************************

      UpgradeTracker.setNew();

      // setNew runs before these checks. A flag key that is missing reads 0 and leaves that
      // upgrade locked.
      if (GetBool(prefix + upResearch))
      {
         UpgradeTracker.unlock("research");
      }

      if (GetBool(prefix + upSales))
      {
         UpgradeTracker.unlock("sales");
      }

      if (GetBool(prefix + upCold))
      {
         UpgradeTracker.unlock("cold");
      }

      if (GetBool(prefix + upDeep))
      {
         UpgradeTracker.unlock("deep");
      }

      if (GetBool(prefix + upLiquid))
      {
         UpgradeTracker.unlock("liquid");
      }

      if (GetBool(prefix + upGamma))
      {
         UpgradeTracker.unlock("gamma");
      }

      if (GetBool(prefix + upLevel))
      {
         UpgradeTracker.unlock("level");
      }

      if (GetBool(prefix + upExpanded))
      {
         UpgradeTracker.unlock("expanded");
      }

      if (GetBool(prefix + upExtra))
      {
         UpgradeTracker.unlock("extra");
      }
      // **************************************
      // Population and Judgement
      // **************************************

      int cLiv = PlayerPrefs.GetInt(prefix + countryLiv);
      // The five region groups are read as living, infected and dead triples, in the order the
      // Population constructor expects.
      int cInf = PlayerPrefs.GetInt(prefix + countryInf);
      int cDead = PlayerPrefs.GetInt(prefix + countryDead);

      int tLiv = PlayerPrefs.GetInt(prefix + tropicalLiv);
      int tInf = PlayerPrefs.GetInt(prefix + tropicalInf);
      int tDead = PlayerPrefs.GetInt(prefix + tropicalDead);

      int hLiv = PlayerPrefs.GetInt(prefix + hotLiv);
      int hInf = PlayerPrefs.GetInt(prefix + hotInf);
      int hDead = PlayerPrefs.GetInt(prefix + hotDead);

      int colLiv = PlayerPrefs.GetInt(prefix + coldLiv);
      int colInf = PlayerPrefs.GetInt(prefix + coldInf);
      int colDead = PlayerPrefs.GetInt(prefix + coldDead);

      int ctyLiv = PlayerPrefs.GetInt(prefix + cityLiv);
      int ctyInf = PlayerPrefs.GetInt(prefix + cityInf);
      int ctyDead = PlayerPrefs.GetInt(prefix + cityDead);

      // The Judge totals are read here and passed as the last three Population arguments: killed,
      // infected, cured.
      int judKil = PlayerPrefs.GetInt(prefix + JudgeKil);
      int judInf = PlayerPrefs.GetInt(prefix + JudgeInf);
      int judCur = PlayerPrefs.GetInt(prefix + JudgeCur);

      // The saved count decides how many indexed virus entries are read; a missing count gives an
      // empty list.
      int viruses = PlayerPrefs.GetInt(prefix + popVirCount);
      ArrayList virusList = new ArrayList();
      for (int i = 0; i < viruses; i++)
      {
         float inf = PlayerPrefs.GetFloat(prefix + i + popVirCurInf);
         float maxInf = PlayerPrefs.GetFloat(prefix + i + popVirMaxInf);
         float deaths = PlayerPrefs.GetFloat(prefix + i + popvirCurDeath);
         float maxDeath = PlayerPrefs.GetFloat(prefix + i + popVirMaxDeath);
         Population.PopType type = (Population.PopType)PlayerPrefs.GetInt(prefix + i + popVirTarget);

         // This float overload of Virus is separate from the one used for storage slots.
         Virus tempVirus = new Virus(deaths, maxDeath, inf, maxInf, type);

         virusList.Add(tempVirus);
      }

      int vaccs = PlayerPrefs.GetInt(prefix + popVacCount);
      ArrayList vaccList = new ArrayList();
      for (int i = 0; i < vaccs; i++)
      {
         float cur = PlayerPrefs.GetFloat(prefix + i + popVacCurCure);
         float max = PlayerPrefs.GetFloat(prefix + i + popVacMaxCure);
         Population.PopType type = (Population.PopType)PlayerPrefs.GetInt(prefix + i + PopVacTarget);

         // Vaccine is rebuilt from max cure, current cure and target type.
         Vaccine tempVac = new Vaccine(max, cur, type);

         vaccList.Add(tempVac);

      }

      // The population is rebuilt in full from region counts, the active virus and vaccine lists,
      // and the judge totals.
      Population theLoadedPop = new Population(cLiv, cInf, cDead, tLiv, tInf, tDead, hLiv, hInf, hDead, colLiv, colInf, colDead, ctyLiv, ctyInf, ctyDead, virusList, vaccList, judKil, judInf, judCur);

      // **************************************
      // Date
      // **************************************
      int day = PlayerPrefs.GetInt(prefix + dateDay);
      // Date keys are read in day, month, year order; the constructor below takes month first.
      int mon2 = PlayerPrefs.GetInt(prefix + dateMonth);
      int yr = PlayerPrefs.GetInt(prefix + dateYear);
      int count = PlayerPrefs.GetInt(prefix + dateCount);
      int dna = PlayerPrefs.GetInt(prefix + dateDNAMonth);


      // The argument order is month, day, year, day count, DNA month.
      DateTracker loadedTracker2 = new DateTracker(mon2, day, yr, count, dna);

      // **************************************
      // Events
      // **************************************
      int curEvent = PlayerPrefs.GetInt(prefix + eventIndex);
      bool seenEvent = GetBool(prefix + eventSeen);

      // Rebuilds the event state from the stored index and seen flag.
      EventTracker loadedEventTracker = new EventTracker(curEvent, seenEvent);

        // **************************************
        // Sales
        // **************************************

        Queue<int> theScores = new Queue<int>();
        // The six scores are enqueued from index 0 to 5, the same order Save wrote them.
        for(int i = 0; i < 6; i ++)
        {
            theScores.Enqueue(PlayerPrefs.GetInt(prefix + i + salesScore));
        }
      // The engine gets the rebuilt objects here. Tutorial flags and saved components are applied
      // after this call; the components go onto the same player object passed in.
      engine.loadData(theLoadedPlayer, theLoadedPop, loadedTracker2, loadedEventTracker, theScores);
      // **************************************
      // Tutorials
      // **************************************
      if (GetBool(prefix + tutIntro))
      {
         // Only flags stored as 1 call a saw method; a 0 flag leaves the tutorial's current state
         // unchanged here.
         Tutorial.instance.sawIntroTut();
      }

      if (GetBool(prefix + tutVac))
      {
         Tutorial.instance.sawVacTut();
      }

      if (GetBool(prefix + tutVir))
      {
         Tutorial.instance.sawVirTut();
      }

      if (GetBool(prefix + tutStor))
      {
         Tutorial.instance.sawStorTut();
      }

      if (GetBool(prefix + tutLab))
      {
         Tutorial.instance.sawLabTut();
      }

      if (GetBool(prefix + tutCont))
      {
         Tutorial.instance.sawContTut();
      }

      if (GetBool(prefix + tutDNA))
      {
         Tutorial.instance.sawDNATut();
      }

      if (GetBool(prefix + tutLiq))
      {
         Tutorial.instance.sawLiqTut();
      }

      if (GetBool(prefix + tutPostLiq))
      {
         Tutorial.instance.sawPostLiqTut();
      }

      // **************************************
      // Saved Components
      // **************************************
      VacComponent upper;
      // Each saved component is either null or rebuilt from its type, level and amp keys.
      VacComponent middle;
      VacComponent lower;
      
      // A true null flag gives null; the type, level and amp keys are not read.
      if (GetBool(prefix + saveUpperNull))
      {
         upper = null;
      }
      else
      {
         Vaccine.Category upperType = (Vaccine.Category)PlayerPrefs.GetInt(prefix + saveUpperType);
         int UpperLvl = PlayerPrefs.GetInt(prefix + saveUpperLvl);
         int UpperAmp = PlayerPrefs.GetInt(prefix + saveUpperAmp);

         // Position 1 marks the upper component, as in the storage vaccine rebuild.
         upper = new VacComponent(upperType, UpperLvl, UpperAmp, 1);
      }


      if (GetBool(prefix + saveMiddleNull))
      {
         middle = null;
      }
      else
      {
         Vaccine.Category middleType = (Vaccine.Category)PlayerPrefs.GetInt(prefix + saveMiddleType);
         int MiddleLvl = PlayerPrefs.GetInt(prefix + saveMiddleLvl);
         int MiddleAmp = PlayerPrefs.GetInt(prefix + saveMiddleAmp);

         // Position 2 marks the middle component.
         middle = new VacComponent(middleType, MiddleLvl, MiddleAmp, 2);
      }

      if (GetBool(prefix + saveLowerNull))
      {
         lower = null;
      }
      else
      {
         Vaccine.Category lowerType = (Vaccine.Category)PlayerPrefs.GetInt(prefix + saveLowerType);
         int LowerLvl = PlayerPrefs.GetInt(prefix + saveLowerLvl);
         int LowerAmp = PlayerPrefs.GetInt(prefix + saveLowerAmp);

         // Position 3 marks the lower component.
         lower = new VacComponent(lowerType, LowerLvl, LowerAmp, 3);
      }

      // The three saved components are set on the player after loadData, through the same object
      // reference.
      theLoadedPlayer.setSavedVac(upper, middle, lower);
   }

    /*
    #########
    ########
    #### GET DATA ####
    ########
    #########

    */
    /*****************************************
    * Get the date and player name for the auto save
    *****************************************/
    public static string getAutoSaveInfo()
   {
      // Builds "name, M/D/Y": month 3, day 14, year 2 gives the name followed by ", 3/14/2".
      // Unlike the manual variants, it does not check for an empty name.
      string str = PlayerPrefs.GetString("A-" + playerName) + ", " + PlayerPrefs.GetInt("A-" + dateMonth) + "/" + PlayerPrefs.GetInt("A-" + dateDay) + "/" + PlayerPrefs.GetInt("A-" + dateYear);

      return str;
   }

   /*****************************************
    * Get the date and player name for the first manual save
    *****************************************/
   public static string getManualSave1Info()
   {
      string str = PlayerPrefs.GetString("M-" + playerName);

      // A missing name key reads as "", so an empty name is taken to mean the slot has no save.
      if (str != string.Empty)
      {
         str += " , " + PlayerPrefs.GetInt("M-" + dateMonth) + "/" + PlayerPrefs.GetInt("M-" + dateDay) + "/" + PlayerPrefs.GetInt("M-" + dateYear);
      } else
      {
         // This text replaces the summary for an empty manual slot.
         str = "No Save Data!";
      }

      return str;
   }

   /*****************************************
    * Get the username from manual save 1
    *****************************************/
   public static string getManualSave1Name()
   {
      // Returns "" when the slot has no save.
      return PlayerPrefs.GetString("M-" + playerName);
   }

   /*****************************************
    * Get the username from manual save 2
    *****************************************/
    public static string getManualSave2Name()
    {
        // Returns "" when the second manual slot has no save.
        return PlayerPrefs.GetString("M2-" + playerName);
    }

    /*****************************************
    * Get the date and player name for the second manual save
    *****************************************/
    public static string getManualSave2Info()
   {
      string str = PlayerPrefs.GetString("M2-" + playerName);

      // Same empty-name check as the first manual slot, with the same " , " separator before the
      // date.
      if (str != string.Empty)
      {
         str += " , " + PlayerPrefs.GetInt("M2-" + dateMonth) + "/" + PlayerPrefs.GetInt("M2-" + dateDay) + "/" + PlayerPrefs.GetInt("M2-" + dateYear);
      }
      else
      {
         str = "No Save Data!";
      }

      return str;
   }

    /*
    #########
    ########
    #### HELPERS ####
    ########
    #########

    */
    /*****************************************
    * Helper to get converted boolean from 0 - 1
    *****************************************/
    private static bool GetBool(string name)
   {
      // Only a stored value of exactly 1 reads as true; 0, any other int and a missing key read as
      // false.
      return PlayerPrefs.GetInt(name) == 1;
   }

   /*****************************************
    * Helper to set bool (0-1) to Player Prefs
    *****************************************/
   private static void SetBool(string name, bool val)
   {
      int i;

      if (val)
      {
         i = 1;
      } else
      {
         i = 0;
      }
      // Writes 1 for true and 0 for false, which GetBool reads back.
      PlayerPrefs.SetInt(name, i);
   }

   /*****************************************
    * Helps with the weird destroy on null object
    *****************************************/
   private static bool IsNull(VirVac obj)
   {
      try
      {
         // Calling any method on the object shows whether it can be used. Any exception, including
         // a NullReferenceException on a null reference, makes the method return true.
         obj.getName();
         return false;
      }
      catch (Exception)
      {
         return true;
      }
   }

   /*****************************************
    * Helps with the weird destroy on null object
    *****************************************/
   private static bool IsNull(VacComponent obj)
   {
      try
      {
         // Same probe for vaccine components, using getType; any exception counts as empty.
         obj.getType();
         return false;
      }
      catch (Exception)
      {
         return true;
      }
   }

}
