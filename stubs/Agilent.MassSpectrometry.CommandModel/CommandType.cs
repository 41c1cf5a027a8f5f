// Stands in for the CommandModel framework: the kinds a command declares about itself.
namespace Agilent.MassSpectrometry.CommandModel.Model
{
    using System;

    [Flags]
    public enum CommandType
    {
        Normal = 0,
        ChangeModelCommand = 0x1,
        DataModification = 0x2,
        ModifyInput = 0x4,
        Mutable = 0x8,
        NonNullResult = 0x10,
        Action = 0x20,
        Analysis = 0x40,
        AppCommand = 0x80,
        Application = 0x100,
        Calculation = 0x200,
        ChangeSignificantState = 0x400,
        DataManipulation = 0x800,
        Execute = 0x1000,
        MethodUpdating = 0x2000,
        UpdateDataSet = 0x4000,
    }
}
