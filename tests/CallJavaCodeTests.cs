using UnityEngine;
using Xunit;

public class CallJavaCodeTests {
	[Fact]
	public void FirstOnTodayIsTrueOnceADayAndAgainAfterAnEarlierDay() {
		PlayerPrefs.DeleteAll();
		CallJavaCode bridge = new GameObject("bridge").AddComponent<CallJavaCode>();
		Assert.True(bridge.GetIsFirstOnToday());
		Assert.False(bridge.GetIsFirstOnToday());
		PlayerPrefs.SetInt("last_day", 20200101);
		Assert.True(bridge.GetIsFirstOnToday());
	}
}
