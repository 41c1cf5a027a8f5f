/*
 * Wraps the compliance audit trail for local data storage, creating the inner trail only if
 * compliance is active at construction. Every member checks that inner trail for null, so with
 * compliance inactive they return false or null, or do nothing. AddEntry filters out successful
 * batch-table saves before _AddEntry records the command with the current reason. Saving first
 * reads the batch header to learn the file type.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Data.SqlClient;
using System.Threading;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Microsoft.Win32.SafeHandles;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal
{
  public class AuditTrail : IAuditTrail, IDisposable
  {
    #region Class Members

    const string CatVerbose = "[VERBOSE] DataStorageLocal.AuditTrail";
    const string CatEnter   = "[ENTER] DataStorageLocal.AuditTrail";
    const string CatLeave   = "[LEAVE] DataStorageLocal.AuditTrail";
    const string CatError   = "[ERROR] DataStorageLocal.AuditTrail";

    ComplianceLocal m_compliance;
    /// <summary>
    /// Null when compliance was inactive at construction, and again after Dispose.
    /// </summary>
    Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance.AuditTrail m_auditTrail;

    #endregion

    #region Constructor / Dispose

    public AuditTrail( ComplianceLocal compliance )
    {
      m_compliance = compliance;

      // auditTrail is constructed only when it is NEEDED
      if( m_compliance.IsActive )
      {
        this.m_auditTrail = new Compliance.AuditTrail( m_compliance );
      }
    }
    ~AuditTrail()
    {
      this.Dispose( false );
    }
    public void Dispose()
    {
      this.Dispose( true );
      GC.SuppressFinalize( this );
    }
    /// <summary>
    /// Only the Dispose path releases the inner trail; the finalizer path releases nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if( disposing )
      {
        if( this.m_auditTrail != null )
        {
          this.m_auditTrail.Dispose();
          this.m_auditTrail = null;
        }
      }
    }

    #endregion

    #region IAuditTrail Related Members
    internal Compliance.AuditTrail _AuditTrail 
    { 
      get { return this.m_auditTrail; } 
    }

    public void _AddEntry( IComplianceCommand command, Exception exception )
    {
      Trace.WriteLineIf(TraceLevels.TraceVerbose, "_AddEntery - " + command.Name, CatVerbose);

      try
      {
        if (this.m_auditTrail != null)
        {
          this.m_auditTrail.AddEntry(command, exception, m_compliance._CommandPermission.CommandReason);
        }
      }
      finally
      {
        // In finally so the permission object is told an entry was added even when there is no
        // inner trail or AddEntry throws.
        m_compliance._CommandPermission.AuditTrailEntryAdded();
      }

    }


    public void AddEntry( IComplianceCommand command, Exception exception )
    {
      if (exception == null)
      {
        // Only successful saves of the batch table are skipped; a failed save with an exception is
        // still recorded.
        if ("CmdNameSaveBatchTable" == command.Name || "CmdNameSaveBatchTableAs" == command.Name)
        {
          Trace.WriteLineIf(TraceLevels.TraceVerbose, "Skip adding entry: " + command.Name, CatVerbose);
          return;
        }
      }

      this._AddEntry(command, exception);
    }

    public bool AlwaysAuditTrail
    {
      get
      {
        // Checked first so an inactive compliance object never consults the permission map.
        if( !m_compliance.IsActive ) return false;
        return m_compliance._CommandPermission.PermissionMap.AlwaysAuditTrail;
      }
    }

    public bool IsAuditTrailing
    {
      get
      {
        if( this.m_auditTrail == null ) return false;
        return this.m_auditTrail.IsTrailing;
      }
    }

    public bool IsReadOnly
    {
      get
      {
        if( this.m_auditTrail == null ) return false;
        return this.m_auditTrail.IsReadOnly;
      }
    }

    public AuditTrailDataSet LockAuditTrail()
    {
      Trace.WriteLineIf(TraceLevels.TraceVerbose, "LockAuditTrail", CatVerbose);

      // Callers get null rather than an empty data set when there is no trail.
      if( this.m_auditTrail == null ) return null;
      return this.m_auditTrail.Lock();
    }

    public void SaveAuditTrail()
    {
      if( this.m_auditTrail != null && this.m_auditTrail.IsTrailing )
      {
        try
        {
          string fileType;
          int currentVersion;
          bool isReadOnly;
          BatchAttributes batchAttributes;
          // Only fileType is used; the version, read-only flag and attributes are discarded.
          Compliance.ComplianceUtils.ReadBatchHeader( m_auditTrail.BatchFilePath, out currentVersion, out fileType, out isReadOnly, out batchAttributes );

          this.m_auditTrail.Save( fileType );
        }
        catch( IOException ex )
        {
          Trace.WriteLineIf(TraceLevels.TraceError, ex, CatError);
          // Only IOException is logged here; it is rethrown unchanged, and other exceptions pass
          // through unlogged.
          throw;
        }
      }
    }

    public void UnlockAuditTrail()
    {
      Trace.WriteLineIf(TraceLevels.TraceVerbose, "UnlockAuditTrail", CatVerbose);

      if( this.m_auditTrail != null )
      {
        this.m_auditTrail.Unlock();        
      }
    }
    #endregion
  }
}
