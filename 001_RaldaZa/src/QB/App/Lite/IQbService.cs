/*
 * Declares a disposable service whose one method takes an output document and a file path, and
 * takes the report XML file path and its memory stream by reference, so an implementation can
 * replace either one for the caller.
 */
using System;
using QB.Infrastructure.Modules.Applications.Services;
using QB.Infrastructure.Interfaces.Applications;
using QB.Fx.Applications.Services;
using QB.Core.DataModels;
using QB.Core.Services;
using QB.Core.Base;
using QB.Core.Common;
using QB.Core.DataModels.Reporting;
using QB.Core.Services.Reporting;
using QB.Core.Views;
using QB.Core.Helpers;
using System.ComponentModel.Composition;
using QB.Fx.Applications;
using System.Windows;
using QB.Core;
using QB.Core.Controllers;
using QB.Core.Dto;
using System.IO;
using System.Runtime.Caching;
using QB.Core.Controllers.Reporting;

namespace QB.App.Lite
{
    public interface IQbService:IDisposable
    {
        void ShowZYSettings(object outdoc, string filePath, ref string reportXmlFilePath, ref MemoryStream reportXmlFileStream);
    }
}
