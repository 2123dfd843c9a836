// Plain stand-in for the ad plug-in: a banner that only says whether it is hidden.
public class Admob {
	public static BannerView bannerView;
}

public class BannerView {
	public bool hidden;
	public void Hide() { hidden = true; }
}
