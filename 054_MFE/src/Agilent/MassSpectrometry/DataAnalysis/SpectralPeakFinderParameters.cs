/*
 * Holds the settings of a spectral peak finder in ten private fields with defaults, exposed
 * through two sets of properties: the ISpectralPeakFinderParameters members and a second set of
 * class members. Pairs such as PreferredAlgorithm and Algorithm, or SmoothingStrength and
 * SmoothingKernelLength, read and write the same field, so a change through one is seen through
 * the other. Only the height threshold setters, SetPeakWidthRange and the MaxWidthThreshold setter
 * check or adjust their input; every other setter stores the value as given. Equals compares every
 * field, GetHashCode mixes three of them, and Clone copies all fields directly, bypassing the
 * setters.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;

namespace Agilent.MassSpectrometry.DataAnalysis
{
  /// <summary>
  /// Parameters for SpectralPeakFinder.
  /// </summary>
  public class SpectralPeakFinderParameters : ISpectralPeakFinderParameters
  {
      #region [  ISpectralPeakFinderParameters - explicitly implemented public interface  ]
      /// <summary>
      /// Backs m_minHeightForCentroidData, default 100; it has no class-level twin and is stored
      /// without any check.
      /// </summary>
      public float MinHeightForPeakDetectedData
      {
          get { return m_minHeightForCentroidData; }
          set { m_minHeightForCentroidData = value; }
      }

      /// <summary>
      /// Shares m_algorithmName with Algorithm, so setting either one changes both.
      /// </summary>
      public PeakFinderAlgorithmName PreferredAlgorithm
      {
          get
          {
              return m_algorithmName;
          }
          set
          {
              m_algorithmName = value;
          }
      }

      /// <summary>
      ///   Used when param to raw spectrum finder is profile spectrum.
      /// </summary>
      public SpectralPeakThresholdType HeightThresholdTypeForProfileData
      {
          get { return m_heightThresholdType; }
          set { m_heightThresholdType = value; }
      }

      /// <summary>
      ///   Used when param to raw spectrum finder is profile spectrum.
      /// </summary>
      public float HeightThresholdValueForProfileData
      {
          get
          {
              return m_heightThresholdValue;
          }
          set
          {
              m_heightThresholdValue = value;
              // Zero is accepted, while any negative value, such as -1, makes the setter throw a
              // plain Exception with no message.
              if (m_heightThresholdValue < 0)
              {
                  throw new Exception();
              }
          }
      }

      /// <summary>
      /// Read-only here; the value is written through SetPeakWidthRange or the MinWidthThreshold
      /// setter.
      /// </summary>
      public float MinPeakWidth
      {
          get
          {
              return m_minPeakWidthThreshold;
          }
      }

      public float MaxPeakWidth
      {
          get
          {
              return m_maxPeakWidthThreshold;
          }
      }

      /// <summary>
      /// Both bounds are checked before either is stored, so a failed call leaves the old range
      /// intact. For example, (0.25, 0) throws because max is not above min, and (-2, -1) passes
      /// the first check but throws on the second. A negative min with a positive max, such as (-1,
      /// 5), is accepted.
      /// </summary>
      public void SetPeakWidthRange(float min, float max)
      {
          if (max <= min) throw new Exception();
          if (max <= 0) throw new Exception();
          m_minPeakWidthThreshold = min;
          m_maxPeakWidthThreshold = max;
      }

      /// <summary>
      /// Same field as BaselineRemovalShootingLength; its default comes from
      /// CommonAlgorithms.BaselineFinderMSProfile.ShootingLength.
      /// </summary>
      public float BaselineToleranceLength
      {
          get
          {
              return m_baselineRemovalShootingLength;
          }
          set
          {
              m_baselineRemovalShootingLength = value;
          }
      }

      /// <summary>
      /// Same field as SmoothingKernelLength, which starts at 0 because the field has no
      /// initializer.
      /// </summary>
      public float SmoothingStrength
      {
          get
          {
              return m_smoothingKernelLength;
          }
          set
          {
              m_smoothingKernelLength = value;
          }
      }

      /// <summary>
      /// Takes part in both Equals and CopyTo, so it survives Clone and affects equality.
      /// </summary>
      public bool RejectOverlappingPeaks
      {
          get { return m_rejectOverlappingPeaks; }
          set { m_rejectOverlappingPeaks = value; }
      }
      #endregion [  ISpectralPeakFinderParameters - explicitly implemented public interface  ]


      /// <summary>
      /// Class-level alias of PreferredAlgorithm.
      /// </summary>
      public PeakFinderAlgorithmName Algorithm
      {
          get
          {
              return m_algorithmName;
          }
          set
          {
              m_algorithmName = value;
          }
      }

      public SpectralPeakThresholdType HeightThresholdType
      {
          get
          {
              return m_heightThresholdType;
          }
          set
          {
              m_heightThresholdType = value;
          }
      }

      public float HeightThresholdValue
      {
          get
          {
              return m_heightThresholdValue;
          }
          set
          {
              m_heightThresholdValue = value;
              // Same rule as HeightThresholdValueForProfileData: negative values throw and zero is
              // allowed.
              if (m_heightThresholdValue < 0)
              {
                  throw new Exception();
              }
          }
      }

      public float MinWidthThreshold
      {
          get
          {
              return m_minPeakWidthThreshold;
          }
          // No range check here, so unlike SetPeakWidthRange this accepts a minimum at or above
          // the current maximum.
          set
          {
              m_minPeakWidthThreshold = value;
          }
      }

      public float MaxWidthThreshold
      {
          get
          {
              return m_maxPeakWidthThreshold;
          }
          set
          {
              m_maxPeakWidthThreshold = value;
              // A maximum of 0 or below becomes float.MaxValue, the field's default, so setting 0
              // or -1 reads back as float.MaxValue. A positive value below the current minimum is
              // stored as given.
              if (m_maxPeakWidthThreshold <= 0) m_maxPeakWidthThreshold = System.Single.MaxValue;
          }
      }

      public float BaselineRemovalShootingLength
      {
          get
          {
              return m_baselineRemovalShootingLength;
          }
          set
          {
              m_baselineRemovalShootingLength = value;
          }
      }

      public float SmoothingKernelLength
      {
          get
          {
              return m_smoothingKernelLength;
          }
          set
          {
              m_smoothingKernelLength = value;
          }
      }

      /// <summary>
      /// Only reachable through this class property, not through the interface; the default is 0.1.
      /// </summary>
      public float SaturationThreshold
      {
          get
          {
              return m_saturationThreshold;
          }
          set
          {
              m_saturationThreshold = value;
          }
      }

      public override bool Equals(object obj)
      {
          // The as cast also accepts subclass instances, which are then compared field by field;
          // any other type or null gives false.
          SpectralPeakFinderParameters p = obj as SpectralPeakFinderParameters;
          if (p == null)
          {
              return false;
          }

          return Equals(p);
      }

      /// <summary>
      /// Uses algorithm, threshold value and threshold type, all of which Equals also compares, so
      /// objects that differ only in other fields share a hash code. The sum wraps on overflow in
      /// C#'s default unchecked context.
      /// </summary>
      public override int GetHashCode()
      {
          // To keep it simple...
          return m_algorithmName.GetHashCode() + m_heightThresholdValue.GetHashCode() + m_heightThresholdType.GetHashCode();
      }

      public bool Equals(SpectralPeakFinderParameters another)
      {
          // The identity shortcut returns true without comparing fields.
          if (object.ReferenceEquals(this, another)) return true;

          // With no == operator declared in this class, this is a plain reference check.
          if (another == null) return false;

          // Every field is compared, including RejectOverlappingPeaks. Float fields use exact
          // equality, so NaN values never match.
          return (another.m_algorithmName == this.m_algorithmName
                && another.m_baselineRemovalShootingLength == this.m_baselineRemovalShootingLength
                && another.m_smoothingKernelLength == this.m_smoothingKernelLength
                && another.m_heightThresholdType == this.m_heightThresholdType
                && another.m_heightThresholdValue == this.m_heightThresholdValue
                && another.m_minPeakWidthThreshold == this.m_minPeakWidthThreshold
                && another.m_maxPeakWidthThreshold == this.m_maxPeakWidthThreshold
                && another.m_minHeightForCentroidData == this.m_minHeightForCentroidData
                && another.m_saturationThreshold == this.m_saturationThreshold
                && another.m_rejectOverlappingPeaks == this.m_rejectOverlappingPeaks);
      }

      /// <summary>
      /// Starts from a default instance and overwrites every field through CopyTo, so the setters'
      /// checks and the MaxWidthThreshold adjustment are not run on the copy.
      /// </summary>
      internal SpectralPeakFinderParameters Clone()
      {
          SpectralPeakFinderParameters other = new SpectralPeakFinderParameters();
          this.CopyTo(other);
          return other;
      }

      /// <summary>
      /// This must list every data member; a new field left out here, and out of Equals, would
      /// silently reset to its default in clones.
      /// </summary>
      private void CopyTo(SpectralPeakFinderParameters clone)
      {
          clone.m_algorithmName = this.m_algorithmName;
          clone.m_baselineRemovalShootingLength = this.m_baselineRemovalShootingLength;
          clone.m_smoothingKernelLength = this.m_smoothingKernelLength;
          clone.m_heightThresholdType = this.m_heightThresholdType;
          clone.m_heightThresholdValue = this.m_heightThresholdValue;
          clone.m_minPeakWidthThreshold = this.m_minPeakWidthThreshold;
          clone.m_maxPeakWidthThreshold = this.m_maxPeakWidthThreshold;
          clone.m_minHeightForCentroidData = this.m_minHeightForCentroidData;
          clone.m_saturationThreshold = this.m_saturationThreshold;
          clone.m_rejectOverlappingPeaks = this.m_rejectOverlappingPeaks;
      }

      #region [  Data members  ]
      /// <summary>
      /// Unless changed, a finder uses PeakExtractor, an SNRatio threshold of 5, a minimum centroid
      /// height of 100, a width range from 0 to float.MaxValue, a saturation threshold of 0.1 and
      /// smoothing 0, and keeps overlapping peaks.
      /// </summary>
      private PeakFinderAlgorithmName m_algorithmName = PeakFinderAlgorithmName.PeakExtractor;
      private float m_baselineRemovalShootingLength = CommonAlgorithms.BaselineFinderMSProfile.ShootingLength;
      private float m_smoothingKernelLength;
      private SpectralPeakThresholdType m_heightThresholdType = SpectralPeakThresholdType.SNRatio;
      private float m_heightThresholdValue = 5f;
      private float m_minHeightForCentroidData = 100f;
      private float m_minPeakWidthThreshold;
      private float m_maxPeakWidthThreshold = System.Single.MaxValue;
      private float m_saturationThreshold = 0.1f;
      private bool m_rejectOverlappingPeaks = false;
      #endregion [  Data members  ]
  }
}
