/*
 * Holds twenty fixed headlines in five groups of four, each group tied to one population type, and
 * tracks which headline is current and whether it has been shown. nextEvent draws a random
 * headline, reading its text marks it seen, and getCurEventPopType maps the current index to its
 * group's type.
 */
using UnityEngine;
using System;

public class EventTracker{
    private string[] events;
    Population.PopType[] eventEffects;
    int curIndex;
    bool seen = true;

    public EventTracker()
    {
        // setUpEvents must run first because nextEvent draws from events.Length.
        setUpEvents();
        nextEvent();
        seen = false;
    }

    /// <summary>
    /// Restores a saved index and seen flag; the index is not range-checked, so it must be 0 to 19.
    /// </summary>
    public EventTracker(int ind, bool s)
    {
        setUpEvents();
        curIndex = ind;
        seen = s;
    }

    public void nextEvent()
    {
        // The int overload excludes the upper bound, giving 0 to 19, and the same headline can be
        // drawn twice in a row.
        curIndex = UnityEngine.Random.Range(0, events.Length);
        seen = false;
    }

    public string getCurEventText()
    {
        // Reading the text has the side effect of marking the event seen.
        seen = true;
        return events[curIndex].ToString().ToUpper();
    }

    public int getCurEventIndex()
    {
        return curIndex;
    }

    //returns whether or not the current event has been seen yet
    public bool seenEvent()
    {
        return seen;
    }

    public Population.PopType getCurEventPopType()
    {
        // Integer division picks the group: index 13 gives 3, Tropical, and index 19 gives 4,
        // City. The headlines must stay grouped in this order for the mapping to hold.
        int ind = curIndex / 4;
        return eventEffects[ind];
    }

    void setUpEvents()
    {
        events = new string[20];
        eventEffects = new Population.PopType[5];
        //4 events per pop type
        eventEffects[0] = Population.PopType.Hot;
        eventEffects[1] = Population.PopType.Cold;
        eventEffects[2] = Population.PopType.Country;
        eventEffects[3] = Population.PopType.Tropical;
        eventEffects[4] = Population.PopType.City;

    
        events[0] = "Mass migrations in the middle east!";
        events[1] = "New pyramid discovered! People are gathering to see the Wonder!";
        events[2] = "Climate Change in action, heat waves world wide!";
        events[3] = "Life in the desert? Now its possible!";

        events[4] = "Free land in the arctics! Have you got your piece yet?";
        events[5] = "UFO found in the ice! Global interest!";
        events[6] = "Are we headed into a new Ice Age?";
        events[7] = "Ice Storms rampant across world, Scientists troubled";

        events[8] = "Pollution on the rise! People leaving the cities!";
        events[9] = "Pleasant weather increases countryside tourism!";
        events[10] = "HElp the environment! Plant a tree in the Tree FEstival!";
        events[11] = "Agriculture worker population on the rise!";

        events[12] = "Huge discounts on plane tickets to the tropics!";
        events[13] = "The Mayan Pyramids... has the mystery been solved?";
        events[14] = "Tropic Storms create havoc!";
        events[15] = "Jungles continue to shrink in the tropics!";

        events[16] = "Huge Music Festivals in Europe!";
        events[17] = "Cultural events worldwide! People are celebrating in the streets!";
        events[18] = "Greenhouse technology lowers pollution in cities!";
        events[19] = "Global sporting event starting up, Get your tickets now!";




    }
}
