// Stand-in for the ads SDK: serves no ad; a loaded banner only records what was requested.
namespace GoogleMobileAds.Api;

public enum AdSize { Banner }

public enum AdPosition { Top }

public class AdRequest {
	public class Builder { public AdRequest Build() => new AdRequest(); }
}

public record BannerView(string adUnitId, AdSize size, AdPosition position) {
	public bool loaded;
	public void LoadAd(AdRequest request) => loaded = true;
}
