/*
 * Plain data holding a level number and its price; not a component.
 */
using UnityEngine;

public class ClickLevelData 
{
    public int Level;
    public int Price;
}
