// Stand-in for the phone's ad bridge (not here): each request is printed; a rewarded ad counts as
// watched and calls its callback; Quit ends the program.
using System;
using UnityEngine;

namespace Android_AD
{
    public enum AndroidToolEnum { Character, AddHP }

    public class AndroidTool
    {
        public static AndroidTool single = new AndroidTool();

        public void InsertFunc() => Debug.Log("AndroidTool: interstitial ad");

        public void CallAdEvent(AndroidToolEnum adEvent, Action callback)
        {
            Debug.Log("AndroidTool: rewarded ad " + adEvent + " watched");
            callback();
        }

        public void MoreGame() => Debug.Log("AndroidTool: more games");
        public void KeFu() => Debug.Log("AndroidTool: customer service");
        public void YinSiButton() => Debug.Log("AndroidTool: privacy policy");

        public void Quit()
        {
            Debug.Log("AndroidTool: quit");
            Environment.Exit(0);
        }
    }
}
