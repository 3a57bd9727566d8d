// Stand-in for the NGUI UI library: UISlicedSprite, the nine-sliced sprite (a UISprite here).
public class UISlicedSprite : UISprite { }
