/*
 * Draws a power-up level from 0 to 5 as five bead sprites, filling one bead per level from the
 * left.
 */
using UnityEngine;

public class PowerUpLevel_Controller : MonoBehaviour {

	private dfSprite[] LevelBeads;

	private string Sprite_EmptyBead = "Slot_LevelUp";
	private string Sprite_FillBead 	= "Bead_LevelUp";

	void OnEnable()
	{
		// Looks up the five child slots Slot_01 to Slot_05 each time the object is enabled, so
		// SetPowerUpLevel needs the object to have been enabled at least once.
		LevelBeads = new dfSprite[5];
		LevelBeads [0] = transform.FindChild ("Slot_01").GetComponent<dfSprite>();
		LevelBeads [1] = transform.FindChild ("Slot_02").GetComponent<dfSprite>();
		LevelBeads [2] = transform.FindChild ("Slot_03").GetComponent<dfSprite>();
		LevelBeads [3] = transform.FindChild ("Slot_04").GetComponent<dfSprite>();
		LevelBeads [4] = transform.FindChild ("Slot_05").GetComponent<dfSprite>();
    }

	public void SetPowerUpLevel(int Level)
	{
		// Level n fills the first n beads and empties the rest; for example, level 3 gives three
		// filled and two empty beads.
		switch(Level)
		{
		case 1:
			LevelBeads[0].SpriteName = Sprite_FillBead;
			LevelBeads[1].SpriteName = Sprite_EmptyBead;
			LevelBeads[2].SpriteName = Sprite_EmptyBead;
			LevelBeads[3].SpriteName = Sprite_EmptyBead;
			LevelBeads[4].SpriteName = Sprite_EmptyBead;
			break;
		case 2:
			LevelBeads[0].SpriteName = Sprite_FillBead;
			LevelBeads[1].SpriteName = Sprite_FillBead;
			LevelBeads[2].SpriteName = Sprite_EmptyBead;
			LevelBeads[3].SpriteName = Sprite_EmptyBead;
			LevelBeads[4].SpriteName = Sprite_EmptyBead;
			break;
		case 3:
			LevelBeads[0].SpriteName = Sprite_FillBead;
			LevelBeads[1].SpriteName = Sprite_FillBead;
			LevelBeads[2].SpriteName = Sprite_FillBead;
			LevelBeads[3].SpriteName = Sprite_EmptyBead;
			LevelBeads[4].SpriteName = Sprite_EmptyBead;
			break;
		case 4:
			LevelBeads[0].SpriteName = Sprite_FillBead;
			LevelBeads[1].SpriteName = Sprite_FillBead;
			LevelBeads[2].SpriteName = Sprite_FillBead;
			LevelBeads[3].SpriteName = Sprite_FillBead;
			LevelBeads[4].SpriteName = Sprite_EmptyBead;
			break;
		case 5:
			LevelBeads[0].SpriteName = Sprite_FillBead;
			LevelBeads[1].SpriteName = Sprite_FillBead;
			LevelBeads[2].SpriteName = Sprite_FillBead;
			LevelBeads[3].SpriteName = Sprite_FillBead;
			LevelBeads[4].SpriteName = Sprite_FillBead;
			break;
		// Any level outside 1 to 5, including 0, negatives and values above 5, leaves all five
		// beads empty.
		default:
			LevelBeads[0].SpriteName = Sprite_EmptyBead;
			LevelBeads[1].SpriteName = Sprite_EmptyBead;
			LevelBeads[2].SpriteName = Sprite_EmptyBead;
			LevelBeads[3].SpriteName = Sprite_EmptyBead;
			LevelBeads[4].SpriteName = Sprite_EmptyBead;
			break;
		}
	}
}
