/*
 * Wraps three native functions bound through DllImport "__Internal", the name Unity uses for code
 * linked statically into the iOS player. Each public method calls its function only when running
 * on an iPhone player, so elsewhere the call does nothing.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public class UnitySendToiOS : UnityEngine.Object
{
    [DllImport("__Internal")]
    private static extern void _callFromUnity();

    [DllImport("__Internal")]
    private static extern void _initInterstitial();

    [DllImport("__Internal")]
    private static extern void _showInterstitial();

    public static void callIOS()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _callFromUnity();
        }
    }
    
    public static void initInterstitial()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _initInterstitial();
        }
    }
    
    public static void showInterstitial()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _showInterstitial();
        }
    }
}
