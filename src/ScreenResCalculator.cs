/*
 * Reads the screen's pixel size and the Android density DPI once, at construction. It reduces
 * width and height by their greatest common divisor to an aspect ratio and derives a value A from
 * these. getVerticalInch divides the pixel height by A.
 */
using UnityEngine;

public class ScreenResCalculator : MonoBehaviour {
	private int width;
	private int height;
	private float dpi;
	private int divisor;
	private float ARx;
	private float ARy;
	private float A;
	
	public ScreenResCalculator ()
	{
		width = Screen.width;
		height = Screen.height;
		dpi = getAndroidDPI();
		divisor = Gcd(width, height);
		// Integer division: 1920x1080 has a GCD of 120, giving 16 and 9. A GCD of 0 makes this
		// division throw.
		ARx = width / divisor;
		ARy = height / divisor;
		// Example: with dpi 480 and 16:9, A = sqrt(230400 - 256 - 81), about 479.65.
		A = Mathf.Sqrt(Mathf.Pow(dpi, 2) - Mathf.Pow(ARx, 2) - Mathf.Pow(ARy, 2));
		}
	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public float getVerticalInch ()
	{
		return height / A;
	}
	
	private float getAndroidDPI()
	{
		float _DPI = 0;
 
        AndroidJavaObject metrics = new AndroidJavaObject( "android.util.DisplayMetrics" );
        AndroidJavaClass unityPlayer = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" );
        AndroidJavaObject unityActivity = unityPlayer.GetStatic<AndroidJavaObject>( "currentActivity" );
        AndroidJavaObject windowsManager = unityActivity.Call<AndroidJavaObject>( "getWindowManager" );
        AndroidJavaObject display = windowsManager.Call<AndroidJavaObject>( "getDefaultDisplay" );
        display.Call( "getMetrics", metrics );
        _DPI = metrics.Get<int>( "densityDpi" );
 
        print( "Screen DPI: " + _DPI );
 
        return _DPI;
	}
	
	public float getScreenDpi()
	{
		return dpi;
	}
	
	public static int Gcd(int x1, int x2) {
        if (x1 < 0 || x2 < 0) return 0;
        int a, b;
        if (x1 > x2) { a = x1; b = x2; } else { a = x2; b = x1; }
        if (b == 0) return 0;
        // Euclid's algorithm on (1920, 1080) gives remainders 840, 240, 120 and 0, returning 120.
        // A zero or negative argument returns 0.
        while (b != 0) { int c = b; b = a % b; a = c; }
        return a;
    }
}
