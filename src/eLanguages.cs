/*
 * Maps language codes to explicit numbers, with English at zero.
 */
using UnityEngine;
using System.Xml.Serialization;

public enum eLanguages
{
	en = 0 ,
	ko = 1 ,
	fr = 2 ,
	es = 3 ,
	pt = 4 ,
	de = 5 ,
	nl = 6 ,
	it = 7 ,
	zhCHT = 8 ,
	ja = 9 ,
	ru = 10 ,
	ar = 11 ,
}
