/*
 * Exposes one shared read-only constant, Factor, equal to 0.7.
 */
using System;

namespace CommonAlgorithms
{
  public class MassErrorToSpacingErroConvertor
  {
    public static readonly Single Factor = 0.7f;
  }
}
