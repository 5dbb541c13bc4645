/*
 * Holds an empty class plus a byte-backed color theme enum and a store enum numbered implicitly
 * from 0.
 */
using UnityEngine;


public class Game_EnumHolders
{

}

public enum ColorTheme : byte
{
	Pink = 0,
	Green = 1,
	Blue = 2,
	Grey = 3,
	Black = 4,
	White = 5
}

public enum StoreType
{
	Google,
	Amazon,
	Nook,
	SlideMe
}
