/*
 * Holds the state of one candy block and reacts to its lifecycle. On destruction it shows a score
 * popup and an explosion effect, but only for candies destroyed by the player that were not on the
 * player. It then raises onDestroy with color, num and position. pause and resume forward to
 * whichever motion and scaling components exist and to parentBlock, and toggle the ice overlay.
 */
using UnityEngine;

public class Candy : MonoBehaviour
{
	public delegate void DestroyDelegate(int color, int num, Position position);

	public event DestroyDelegate onDestroy; 
	public BaseBlock   parentBlock;

	public int         color           = 0;
	public int         life         	= 0;
	public float       damage          = 0;
	public int         score           = 0;
	public int         state           = 0;
	public bool        isGlaze         = false;
	public bool        isFixed         = false;
	public bool        onPlayer        = false;
	public bool        byPlayer        = false;
	public int         num;
	public Position    position;

	private void OnDestroy()
	{	
		if( !onPlayer && byPlayer )
		{
			ScreenScoreManager.show( transform.position, score.ToString() );
			ExplorationManager.createExplorationBlock( transform.position );
		}

		if( onDestroy != null )
			onDestroy.Invoke(color, num, position);
	}

	/// <summary>
	/// time goes to the three animation components; parentBlock is paused without it.
	/// </summary>
	public void pause( float time = 0 )
	{
		var scaling = GetComponent<Scaling>();
		var motion = GetComponent<MotionTo>();
		var motionByStep = GetComponent<MotionToByStep>();
		
		if( scaling != null ) scaling.pause( time );
		if( motion != null ) motion.pause( time );
		if( motionByStep != null ) motionByStep.pause( time );
		if( parentBlock != null ) parentBlock.pause();
		
		// BlockIce is used without a null check, so it must be on the same object.
		GetComponent<BlockIce>().show();
	}

	public void resume()
	{
		Scaling scaling = GetComponent<Scaling>();
		MotionTo motion = GetComponent<MotionTo>();
		MotionToByStep motionByStep = GetComponent<MotionToByStep>();

		if( scaling != null ) scaling.resume();
		if( motion != null ) motion.resume();
		if( motionByStep != null ) motionByStep.resume();
		if( parentBlock != null ) parentBlock.resume();

		GetComponent<BlockIce>().hide();
	}
}
