public class BonusEquipmentsGenerator
{
	public static int[] getEquipments( int chapter, int mission )
	{
		// Index is the equipment slot and value the bonus amount; missions not listed get an
		// all-zero array.
		int[] inventory = new int[Equipments.MAX_COUNT];

		// Lookup by chapter, then by mission. Index and amount pairs are level data.
		switch( chapter )
		{
			case 1:
				switch( mission )
				{
					case 4:
						inventory[0] = 10;
					break;

					case 17:
						inventory[1] = 5;
					break;

					case 20:
						inventory[2] = 8;
					break;

					case 22:
						inventory[11] = 7;
					break;
				}
			break;

			case 2:
				switch( mission )
				{
					case 3:
						inventory[10] = 7;
					break;

					case 12:
						inventory[0] = 12;
					break;

					case 18:
						inventory[0] = 3;
					break;

					case 21:
						inventory[12] = 7;
					break;
				}
			break;

			case 3:
				switch( mission )
				{
					case 5:
						inventory[0] = 18;
					break;

					case 7:
						inventory[1] = 10;
					break;
				}
			break;

			case 4:
				switch( mission )
				{
					case 14:
						inventory[0] = 25;
					break;

					case 15:
						inventory[12] = 7;
					break;

					case 19:
						inventory[0] = 5;
					break;
				}
			break;

			case 5:
				switch( mission )
				{
					case 2:
						inventory[1] = 13;
						inventory[2] = 15;
					break;

					case 4:
						inventory[16] = 7;
					break;

					case 13:
						inventory[0] = 19;
					break;
				}
			break;

			case 6:
				switch( mission )
				{
					case 1:
						inventory[0] = 30;
					break;

					case 2:
						inventory[1] = 27;
					break;

					case 3:
						inventory[16] = 7;
					break;

					case 10:
						inventory[0] = 4;
					break;

					case 13:
						inventory[0] = 7;
					break;

					case 15:
						inventory[1] = 2;
					break;
				}
			break;

			case 7:
				switch( mission )
				{
	
					// Missions 7 and 15 share the same bonus.
					case 7:	
					case 15: 
						inventory[0] = 10;
					break;
	
					case 17:
						inventory[13] = 7;
					break;
				}		
				break;


			case 8:
				switch( mission )
				{
					case 10:
						inventory[1] = 50;
					break;

					case 11:
						inventory[12] = 10;
					break;

					case 12:
						inventory[0] = 10;
					break;
				}
			break;
		}

		return inventory;
	}
}
