/*
 * Keeps one shared copy of a switch pop-up response, so TeenpattiMessage, PokerMessage and
 * RummyMessage responses all end up in the same shape. The object is created lazily on first
 * Instance access, and each SetData overload copies its game's fields into that one instance and
 * rebuilds availableSwitchOPtion from SwitchTableDetailCommon entries, overwriting whatever an
 * earlier call stored.
 */
using System.Collections.Generic;
using CommonMessage;

public class SwitchPopUpResponseCommon
{
    /// <summary>
    /// Created once with the instance and never replaced, so any reference held elsewhere sees the
    /// contents of each later SetData.
    /// </summary>
    public List<SwitchTableDetailCommon> availableSwitchOPtion = new List<SwitchTableDetailCommon>();

    private SwitchPopUpResponseCommon()
    {
    }

    private static SwitchPopUpResponseCommon instance = null;

    public static SwitchPopUpResponseCommon Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SwitchPopUpResponseCommon();
            }

            return instance;
        }
    }

    public int showPopUp { get; set; }
    public string header { get; set; }
    public string content { get; set; }

    public long autoclosure { get; set; }

    public void SetData(TeenpattiMessage.SwitchPopUpResponse switchpopUpResponse)
    {
        showPopUp = switchpopUpResponse.showPopUp;
        // Two spaces are prefixed, so a header of "Table" becomes "  Table"; a null header yields
        // just two spaces, since C# concatenation treats null as empty.
        header = "  " + switchpopUpResponse.header;
        content = switchpopUpResponse.content;
        autoclosure = switchpopUpResponse.autoclosure;
        // Cleared before refilling so entries from an earlier response do not remain; if the
        // source list is null, Count throws after the scalar fields and the clear have already
        // run.
        availableSwitchOPtion.Clear();
        for (int i = 0; i < switchpopUpResponse.availableSwitchOPtion.Count; i++)
        {
            availableSwitchOPtion.Add(new SwitchTableDetailCommon(switchpopUpResponse.availableSwitchOPtion[i]));
        }
    }

    public void SetData(PokerMessage.SwitchPopUpResponse switchpopUpResponse)
    {
        showPopUp = switchpopUpResponse.showPopUp;
        header = "  " + switchpopUpResponse.header;
        content = switchpopUpResponse.content;
        autoclosure = switchpopUpResponse.autoclosure;
        availableSwitchOPtion.Clear();
        for (int i = 0; i < switchpopUpResponse.availableSwitchOPtion.Count; i++)
        {
            availableSwitchOPtion.Add(new SwitchTableDetailCommon(switchpopUpResponse.availableSwitchOPtion[i]));
        }
    }

    public void SetData(RummyMessage.SwitchPopUpResponse switchpopUpResponse)
    {
        showPopUp = switchpopUpResponse.showPopUp;
        header = "  " + switchpopUpResponse.header;
        content = switchpopUpResponse.content;
        autoclosure = switchpopUpResponse.autoclosure;
        availableSwitchOPtion.Clear();
        for (int i = 0; i < switchpopUpResponse.availableSwitchOPtion.Count; i++)
        {
            availableSwitchOPtion.Add(new SwitchTableDetailCommon(switchpopUpResponse.availableSwitchOPtion[i]));
        }
    }
}
