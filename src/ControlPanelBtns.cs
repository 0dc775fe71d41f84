/// <summary>
/// Кнопки одежды: идентификаторы вещей из Equipments.
/// </summary>
public class ControlPanelBtns
{
	/// <summary>
	/// This is the only constant not taken from Equipments, a negative -2.
	/// </summary>
	public const int ID_TAKE_ALL = -2;
	public const int ID_HAIR_1 = Equipments.HairBand1;
	/// <summary>
	/// The numbers in these names do not follow Equipments: ID_HAIR_3 is HairBand2, ID_HAIR_4 is
	/// HairBand3, ID_SOCKS_DEFAULT is Stockings1 and ID_SOCKS_1 is Stockings2.
	/// </summary>
	public const int ID_HAIR_3 = Equipments.HairBand2;
	public const int ID_HAIR_4 = Equipments.HairBand3;
	public const int ID_DRESS_2 = Equipments.Skirt1;
	public const int ID_DRESS_4 = Equipments.Skirt2;
	public const int ID_PANTIES_3 = Equipments.Korset;
	public const int ID_TSHIRT_1 = Equipments.Vest1;
	public const int ID_TSHIRT_2 = Equipments.Jacket;
	public const int ID_TSHIRT_4 = Equipments.Jacket2;
	public const int ID_OVERALLS = Equipments.Fartuk;
	public const int ID_GLOVE_3 = Equipments.Glove;
	public const int ID_SHAWL = Equipments.Shawl;
	public const int ID_SHOE_2 = Equipments.Shoes;
	public const int ID_SOCKS_DEFAULT = Equipments.Stockings1;
	public const int ID_SOCKS_1 = Equipments.Stockings2;
	/// <summary>
	/// The four cloth sets map in order to Complect1 to Complect4.
	/// </summary>
	public const int ID_CLOTH_SET_1 = Equipments.Complect1;
	public const int ID_CLOTH_SET_2 = Equipments.Complect2;
	public const int ID_CLOTH_SET_3 = Equipments.Complect3;
	public const int ID_CLOTH_SET_4 = Equipments.Complect4;
}
