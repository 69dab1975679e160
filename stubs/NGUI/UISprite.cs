// Stand-in for NGUI: a widget showing one sprite of an atlas, kept by name.
public class UISprite : UIWidget
{
	public UIAtlas atlas;

	string mSpriteName = "";

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value ?? ""; }
	}
}
