// Stand-in for the NGUI widgets that the menus use: a label's text and a texture, as Behaviours.
// NGUI itself sends OnClick and OnPress to the object touched; here the host does (see example/).
using UnityEngine;

public class UILabel : Behaviour
{
  public string text = "";
}

public class UITexture : Behaviour
{
  public Texture mainTexture;
}
