// Stand-in for the NGUI UI library: UIFilledSprite, the partly filled sprite (a UISprite here).
public class UIFilledSprite : UISprite { }
