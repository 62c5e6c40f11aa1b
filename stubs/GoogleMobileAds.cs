// Stand-in for the ads plugin's CustomNativeTemplateAd: the type only, as the plugin's event arguments
// in src/ name it.
namespace GoogleMobileAds.Api {

	public class CustomNativeTemplateAd {
	}
}
