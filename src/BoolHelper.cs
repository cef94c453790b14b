/*
 * Converts text to bool by exact match on six spellings, and any other string, null included,
 * gives false; ToInt maps true to 1 and false to 0.
 */
using UnityEngine;

public class BoolHelper {
	public static bool Parse ( string str )
	{
		if ( str == "0" ) {
			return false;
		}
		if ( str == "1" ) {
			return true;
		}
		if ( str == "false" ) {
			return false;
		}
		if ( str == "true" ) {
			return true;
		}
		if ( str == "FALSE" ) {
			return false;
		}
		if ( str == "TRUE" ) {
			return true;
		}
		return false;
	}
	
	public static int ToInt ( bool value )
	{
		if ( value ) {
			return 1;
		} else {
			return 0;
		}
	}
}
