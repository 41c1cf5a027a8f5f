/*
 * String constants naming the Action and Setup event categories.
 */
using System;

namespace EvteRio.Windows.iGridLib.Filtering
{
  internal class EventCategories
  {
    public const string cAction = "Action";
    public const string cSetup = "Setup";
  }
}
