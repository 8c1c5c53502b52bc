/*
 * Static state shared by all scripts: helper references, including those that GameHelper and
 * MusikHandler assign, and the level index, which starts at 1.
 */
using UnityEngine;

public static class GH {
	public static GameHelper helper;
	public static MusikHandler mHandler;
	public static CamCheke camChake;
	public static CenterScore centerScore;
	public static int IntroFace;
	public static DialogHelpMeny DHM;

	public static int level = 1;
	public static int PowerInUse=-1;
}
