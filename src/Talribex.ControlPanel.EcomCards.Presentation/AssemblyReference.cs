/*
 * Exposes the assembly that contains this class through one static property.
 */
using System.Reflection;

namespace Talribex.ControlPanel.EcomCards.Presentation;

public class AssemblyReference
{
    public static Assembly Assembly => typeof(AssemblyReference).Assembly;
}
