/*
 * Attribute tagging an element with a command name string set at construction.
 */
using System;

namespace DorriBex.Common.DeviceLib.Attributes
{
  public class CommandAttribute : Attribute
  {
    public string CommandName { get; set; }

    public CommandAttribute(string commandName)
    {
      CommandName = commandName;
    }
  }
}
