namespace Licensing {
	/// <summary>
	/// Kinds of license limit: a trial length in days, or runtime in minutes.
	/// </summary>
	enum LicenseLimitType {
		Trial_Days,//试用天数
		Runtime_Minutes//运行时间
	};
}
