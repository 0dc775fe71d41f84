/// <summary>
/// Returns the bonus equipment granted for a chapter and mission, as a per-item count array indexed
/// by Equipments ids. Lookup is a nested switch. Combinations that are not listed, and any unknown
/// chapter, fall through and yield an array of all zeros.
/// </summary>
public class BonusEquipmentsGenerator
{
	public static int[] getEquipments( int chapter, int mission )
	{
		// Every slot starts at 0, and only the matched case writes nonzero counts. For example,
		// chapter 2 mission 12 gives 12 in BulletBombSmall and 0 everywhere else.
		int[] inventory = new int[Equipments.MAX_COUNT];

		switch( chapter )
		{
			case 1:
				switch( mission )
				{
					case 4:
						inventory[Equipments.BulletBombSmall] = 10;
					break;

					case 17:
						inventory[Equipments.BulletMagnet] = 5;
					break;

					case 20:
						inventory[Equipments.BulletPalitra] = 8;
					break;

					case 22:
						inventory[Equipments.Anita] = 7;
					break;
				}
			break;

			case 2:
				switch( mission )
				{
					case 3:
						inventory[Equipments.Martin] = 7;
					break;

					case 12:
						inventory[Equipments.BulletBombSmall] = 12;
					break;

					case 18:
						inventory[Equipments.BulletBombSmall] = 3;
					break;

					case 21:
						inventory[Equipments.Wind] = 7;
					break;
				}
			break;

			case 3:
				switch( mission )
				{
					case 5:
						inventory[Equipments.BulletBombSmall] = 18;
					break;

					case 7:
						inventory[Equipments.BulletMagnet] = 10;
					break;
				}
			break;

			case 4:
				switch( mission )
				{
					case 14:
						inventory[Equipments.BulletBombSmall] = 25;
					break;

					case 15:
						inventory[Equipments.Wind] = 7;
					break;

					case 19:
						inventory[Equipments.BulletBombSmall] = 5;
					break;
				}
			break;

			case 5:
				switch( mission )
				{
					// The only listed mission that grants two item kinds at once.
					case 2:
						inventory[Equipments.BulletMagnet] = 13;
						inventory[Equipments.BulletPalitra] = 15;
					break;

					case 4:
						inventory[Equipments.Hail] = 7;
					break;

					case 13:
						inventory[Equipments.BulletBombSmall] = 19;
					break;
				}
			break;

			case 6:
				switch( mission )
				{
					case 1:
						inventory[Equipments.BulletBombSmall] = 30;
					break;

					case 2:
						inventory[Equipments.BulletMagnet] = 27;
					break;

					case 3:
						inventory[Equipments.Hail] = 7;
					break;

					case 10:
						inventory[Equipments.BulletBombSmall] = 4;
					break;

					case 13:
						inventory[Equipments.BulletBombSmall] = 7;
					break;

					case 15:
						inventory[Equipments.BulletMagnet] = 2;
					break;
				}
			break;

			case 7:
				switch( mission )
				{
	
					// Missions 7 and 15 share one case and get the same ten BulletBombSmall.
					case 7:	
					case 15: 
						inventory[Equipments.BulletBombSmall] = 10;
					break;
	
					case 17:
						inventory[Equipments.Ice] = 7;
					break;
				}		
				break;


			case 8:
				switch( mission )
				{
					// Chapter 8 has its own entries here, although BackgroundManager maps chapter
					// 8's background art to chapter 7.
					case 10:
						inventory[Equipments.BulletMagnet] = 50;
					break;

					case 11:
						inventory[Equipments.Wind] = 10;
					break;

					case 12:
						inventory[Equipments.BulletBombSmall] = 10;
					break;
				}
			break;
		}

		return inventory;
	}
}
