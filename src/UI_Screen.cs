/*
 * Serializable pairing of a screen name with the GameObject holding that screen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System;

[Serializable]
public class UI_Screen
{
    public string UI_Name;
    public GameObject UI_Gameobject;

}
