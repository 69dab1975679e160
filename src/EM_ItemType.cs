/// <summary>
/// Item ids sent with a spin and read back from the server, as the shop's prop ids.
/// </summary>
public enum EM_ItemType
{
	Wild_Item = 1001,
	DoubleCoin_Item = 1002
}
