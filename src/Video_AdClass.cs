/*
 * Adds nothing to AdsClass; the video ad managers derive from it.
 */
using UnityEngine;

public class Video_AdClass : AdsClass
{
    
}
