/*
 * Plain data record holding a city ID, a source city ID and two faction IDs.
 */
using System;

public class SituationChange
{
    public Int32 CityID;
    public Int32 fromCityID;
    public Int32 fromFaction;
    public Int32 toFaction;

}
