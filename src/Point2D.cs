/*
 * Holds a mutable two-dimensional point as two doubles, x and y, reached through the X and Y
 * properties and through many interchangeable Set and Get methods. Each SetX method writes the
 * same x field and each GetX method reads it, and the Y methods do the same for y. A value written
 * through any one member is what all the matching readers return, and no call order is needed.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
/// <summary>
/// Sealed, so no subclass can change how the fields are read or written.
/// </summary>
public sealed class Point2D
{
  /// <summary>
  /// Hidden from debugger variable views, so x shows only through X and the accessor methods when
  /// an instance is inspected.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private double x;

  /// <summary>
  /// Hidden from debugger views in the same way as x, so read it through Y or a GetY method.
  /// </summary>
  [DebuggerBrowsable(DebuggerBrowsableState.Never)]
  private double y;

  /// <summary>
  /// Stores value as given with no check, so NaN or infinity is kept. For example, SetXSlot01(2.5)
  /// makes X and every GetX method return 2.5.
  /// </summary>
  [SpecialName]
  public void SetXSlot01(double value)
  {
    this.x = value;
  }

  [SpecialName]
  public void SetXSlot02(double value)
  {
    this.x = value;
  }

  [SpecialName]
  public void SetXSlot03(double value)
  {
    this.x = value;
  }

  [SpecialName]
  public void SetXSlot04(double value)
  {
    this.x = value;
  }

  /// <summary>
  /// Returns the current x, whichever member wrote it last; on a new instance this is 0.0.
  /// </summary>
  [SpecialName]
  public double GetXSlot01()
  {
    return this.x;
  }

  [SpecialName]
  public void SetXSlot05(double value)
  {
    this.x = value;
  }

  /// <summary>
  /// Writes y only and leaves x unchanged, so SetYSlot01(-1) after SetXSlot01(3) leaves the point
  /// at (3, -1).
  /// </summary>
  [SpecialName]
  public void SetYSlot01(double value)
  {
    this.y = value;
  }

  [SpecialName]
  public void SetXSlot06(double value)
  {
    this.x = value;
  }

  [SpecialName]
  public double GetXSlot02()
  {
    return this.x;
  }

  [SpecialName]
  public void SetYSlot02(double value)
  {
    this.y = value;
  }

  [SpecialName]
  public double GetXSlot03()
  {
    return this.x;
  }

  [SpecialName]
  public double GetYSlot01()
  {
    return this.y;
  }

  [SpecialName]
  public void SetYSlot03(double value)
  {
    this.y = value;
  }

  [SpecialName]
  public void SetXSlot07(double value)
  {
    this.x = value;
  }

  [SpecialName]
  public void SetXSlot08(double value)
  {
    this.x = value;
  }

  [SpecialName]
  public double GetXSlot04()
  {
    return this.x;
  }

  [SpecialName]
  public void SetXSlot09(double value)
  {
    this.x = value;
  }

  [SpecialName]
  public void SetXSlot10(double value)
  {
    this.x = value;
  }

  [SpecialName]
  public void SetYSlot04(double value)
  {
    this.y = value;
  }

  [SpecialName]
  public void SetYSlot05(double value)
  {
    this.y = value;
  }

  [SpecialName]
  public void SetYSlot06(double value)
  {
    this.y = value;
  }

  [SpecialName]
  public double GetYSlot02()
  {
    return this.y;
  }

  [SpecialName]
  public void SetXSlot11(double value)
  {
    this.x = value;
  }

  [SpecialName]
  public void SetXSlot12(double value)
  {
    this.x = value;
  }

  [SpecialName]
  public void SetXSlot13(double value)
  {
    this.x = value;
  }

  [SpecialName]
  public double GetXSlot05()
  {
    return this.x;
  }

  [SpecialName]
  public double GetYSlot03()
  {
    return this.y;
  }

  [SpecialName]
  public double GetXSlot06()
  {
    return this.x;
  }

  [SpecialName]
  public void SetXSlot14(double value)
  {
    this.x = value;
  }

  [SpecialName]
  public double GetYSlot04()
  {
    return this.y;
  }

  [SpecialName]
  public double GetXSlot07()
  {
    return this.x;
  }

  [SpecialName]
  public void SetXSlot15(double value)
  {
    this.x = value;
  }

  [SpecialName]
  public double GetXSlot08()
  {
    return this.x;
  }

  [SpecialName]
  public void SetXSlot16(double value)
  {
    this.x = value;
  }

  [SpecialName]
  public double GetXSlot09()
  {
    return this.x;
  }

  /// <summary>
  /// Leaves both fields at their default of 0.0, so a new point starts at the origin.
  /// </summary>
  public Point2D()
  {
  }

  [SpecialName]
  public void SetYSlot07(double value)
  {
    this.y = value;
  }

  [SpecialName]
  public double GetXSlot10()
  {
    return this.x;
  }

  [SpecialName]
  public void SetYSlot08(double value)
  {
    this.y = value;
  }

  [SpecialName]
  public double GetYSlot05()
  {
    return this.y;
  }

  [SpecialName]
  public double GetXSlot11()
  {
    return this.x;
  }

  [SpecialName]
  public void SetXSlot17(double value)
  {
    this.x = value;
  }

  [SpecialName]
  public double GetYSlot06()
  {
    return this.y;
  }

  [SpecialName]
  public double GetYSlot07()
  {
    return this.y;
  }

  /// <summary>
  /// Reads and writes the same x field as the SetX and GetX methods.
  /// </summary>
  public double X
  {
    [SpecialName] get
    {
      return this.x;
    }

    [SpecialName] set
    {
      this.x = value;
    }
  }

  [SpecialName]
  public void SetXSlot18(double value)
  {
    this.x = value;
  }

  [SpecialName]
  public double GetYSlot08()
  {
    return this.y;
  }

  /// <summary>
  /// Shares the y field with the SetY and GetY methods, so a value set through Y is read back by
  /// any of them.
  /// </summary>
  public double Y
  {
    [SpecialName] get
    {
      return this.y;
    }

    [SpecialName] set
    {
      this.y = value;
    }
  }

  [SpecialName]
  public void SetYSlot09(double value)
  {
    this.y = value;
  }

  [SpecialName]
  public void SetXSlot19(double value)
  {
    this.x = value;
  }

  [SpecialName]
  public double GetYSlot09()
  {
    return this.y;
  }

  /// <summary>
  /// Like every other SetX method, this overwrites whatever X held, including a value set through
  /// the X property.
  /// </summary>
  [SpecialName]
  public void SetXSlot20(double value)
  {
    this.x = value;
  }
}
