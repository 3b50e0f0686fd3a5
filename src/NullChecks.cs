/*
 * Offers eleven static predicates that test a NullChecks reference with ==. Eight of them return
 * true when the reference is null, each by mapping the comparison to 1 or 0 and checking for 1;
 * IsNotNull, IsNotNullRef and IsPresentValue return the negation. No predicate reads or changes
 * any state.
 */
using UnityEngine;

public class NullChecks
{ 
	[System.Runtime.CompilerServices.SpecialName]
	public static bool IsNull(NullChecks value)
	{
		// Round-tripping through a byte gives the same answer as value == null: true exactly when
		// value is null.
		return (value == null ? (byte)1 : (byte)0) == 1;
	}

    [System.Runtime.CompilerServices.SpecialName]
    public static bool IsNotNull(NullChecks value)
    {
        // Negated form, true whenever value holds an instance.
        return !(value == null);
    }

	/// <summary>
	/// Same result as IsNull: a null argument maps to byte 1 and so true, an instance maps to 0 and
	/// false.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static bool IsNullCheck(NullChecks value)
	{
		return (value==null?(byte)1:(byte)0) == 1;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static bool IsNullValue(NullChecks value)
	{
		return (value == null ? (byte)1 : (byte)0) == 1;
	}

    [System.Runtime.CompilerServices.SpecialName]
    public static bool IsNullRef(NullChecks value)
    {
        return (value == null ? (byte)1 : (byte)0) == 1;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static bool IsNotNullRef(NullChecks value)
    {
        return !(value == null);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static bool IsNullOrMissing(NullChecks value)
    {
        return (value == null ? (byte)1 : (byte)0) == 1;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static bool IsNullInstance(NullChecks value)
    {
        return (value == null ? (byte)1 : (byte)0) == 1;
    }

    /// <summary>
    /// Gives the same answer as IsNotNull and IsNotNullRef, so callers may use any of the three
    /// interchangeably.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public static bool IsPresentValue(NullChecks value)
    {
        return !(value == null);
    }

	[System.Runtime.CompilerServices.SpecialName]
	public static bool IsNullHandle(NullChecks value)
	{
		return (value == null ? (byte)1 : (byte)0) == 1;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static bool IsNullTarget(NullChecks value)
	{
		return (value == null ? (byte)1 : (byte)0) == 1;
	}

}
