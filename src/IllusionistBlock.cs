/*
 * Returns the inherited _candies jagged array itself, so callers can change the objects inside it.
 */
using UnityEngine;

public class IllusionistBlock : Block1
{

	public GameObject[][] getCandies(){
	
		return _candies;

	}

}
