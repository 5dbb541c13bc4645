using UnityEngine;



/// <summary>
/// Possible dialog results rautes
/// </summary>
public enum AndroidDialogResult {
	YES           = 0,
	NO            = 1,
	RATED         = 2,
	REMIND        = 3,
	DECLINED      = 4,
	CLOSED        = 5
}

/// <summary>
/// Standard months collection
/// </summary>
/// <remarks>
/// This collection could be used by AN_DatePickerDialog, AN_TimePickerDialog and AN_ProgressDialog classes
/// </remarks>
public enum AndroidMonth {
	/// <summary>
	/// Zero-based, so JANUARY is 0; add 1 before building a System.DateTime.
	/// </summary>
	JANUARY = 0,
	FEBRUARY = 1,
	MARCH = 2,
	APRIL = 3,
	MAY = 4,
	JUNE = 5,
	JULY = 6,
	AUGUST = 7,
	SEPTEMBER = 8,
	OCTOBER = 9,
	NOVEMBER = 10,
	DECEMBER = 11
}
