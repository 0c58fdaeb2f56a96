/*
 * Rewrites a label every frame with the time left until the next server reset, taken as a count of
 * seconds.
 */
using System;
using UnityEngine;

public class HUpdateServerResetDate : MonoBehaviour
{
    public UILabel DataLabel;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // nNextRunDateTime is read as seconds. For example, 3725 becomes 1 hour, 2 minutes and 5
        // seconds.
        TimeSpan t = TimeSpan.FromSeconds(Mng.I.nNextRunDateTime);
        string sData = string.Empty;

        // The unit words and the trailing word come from the multilanguage table, ETC entries 67
        // to 71, and are fetched again each frame.
        string sStrMultiLanguageDays = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, 67);
        string sStrMultiLanguageHour = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, 68);
        string sStrMultiLanguageMins = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, 69);
        string sStrMultiLanguageSecond = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, 70);
        string sStrMultiLanguageAfter = HConfigMng.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_ETC, 71);

        // Under a minute, only seconds are shown, with no spaces. For example, 45 gives "45", the
        // seconds word and the trailing word.
        if (t.Days == 0 && t.Hours == 0 && t.Minutes == 0)
        {
            sData = String.Format("{0}" + sStrMultiLanguageSecond + sStrMultiLanguageAfter, t.Seconds);
            DataLabel.text = sData;

            return;
        }

        // Under an hour, only minutes are shown and the seconds are dropped. For example, 150
        // seconds shows as 2 minutes.
        if (t.Days == 0 && t.Hours == 0)
        {
            sData = String.Format("{0}" + sStrMultiLanguageMins + sStrMultiLanguageAfter, t.Minutes);
            DataLabel.text = sData;

            return;
        }

        // Under a day the label shows hours and minutes, such as 3725 giving "1 hour 2 minutes".
        // From one day up it shows days, hours and minutes, and seconds are never shown.
        if (t.Days == 0)
            sData = String.Format("{0} " + sStrMultiLanguageHour + " {1} " + sStrMultiLanguageMins + " " + sStrMultiLanguageAfter, t.Hours, t.Minutes);
        else
            sData = String.Format("{0} " + sStrMultiLanguageDays + " {1} " + sStrMultiLanguageHour + " {2} " + sStrMultiLanguageMins + " " + sStrMultiLanguageAfter, t.Days, t.Hours, t.Minutes);

        DataLabel.text = sData;
    }
}
