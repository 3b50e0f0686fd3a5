using UnityEngine;

/// <summary>
/// Static helpers that compare a NullChecks reference with null. None of them throws, including
/// when passed null, and none touches the instance.
/// </summary>
public class NullChecks
{ 
	[System.Runtime.CompilerServices.SpecialName]
	public static bool IsNull(NullChecks b)
	{
		// Round-tripping through a byte gives the same answer as b == null: true exactly when b is
		// null.
		return (b == null ? (byte)1 : (byte)0) == 1;
	}

    [System.Runtime.CompilerServices.SpecialName]
    public static bool IsNotNull(NullChecks b)
    {
        // Negated form, true whenever b holds an instance.
        return !(b == null);
    }

	[System.Runtime.CompilerServices.SpecialName]
	public static bool IsNullCheck(NullChecks b)
	{
		return (b==null?(byte)1:(byte)0) == 1;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static bool IsNullValue(NullChecks b)
	{
		return (b == null ? (byte)1 : (byte)0) == 1;
	}

    [System.Runtime.CompilerServices.SpecialName]
    public static bool IsNullRef(NullChecks b)
    {
        return (b == null ? (byte)1 : (byte)0) == 1;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static bool IsNotNullRef(NullChecks b)
    {
        return !(b == null);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static bool IsNullOrMissing(NullChecks b)
    {
        return (b == null ? (byte)1 : (byte)0) == 1;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static bool IsNullInstance(NullChecks b)
    {
        return (b == null ? (byte)1 : (byte)0) == 1;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public static bool IsPresentValue(NullChecks b)
    {
        return !(b == null);
    }

	[System.Runtime.CompilerServices.SpecialName]
	public static bool IsNullHandle(NullChecks b)
	{
		return (b == null ? (byte)1 : (byte)0) == 1;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static bool IsNullTarget(NullChecks b)
	{
		return (b == null ? (byte)1 : (byte)0) == 1;
	}

}
