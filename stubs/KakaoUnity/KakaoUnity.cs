// Stand-in for the Kakao SDK's KakaoUnity namespace: the scripts import it and use nothing from it.
namespace KakaoUnity
{
	// A namespace of a referenced library is seen only through a type in it.
	internal class KakaoSdk { }
}
