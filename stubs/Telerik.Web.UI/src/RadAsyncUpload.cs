// Stand-in for Telerik.Web.UI's RadAsyncUpload: a file input posted with the form (multipart, as
// ASP.NET's FileUpload sets the form's enctype). UploadedFiles holds every file posted under the
// control's name. Markup: <telerik:RadAsyncUpload ID="fleup_Path" runat="server" />.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadAsyncUpload : FileUpload
    {
        public UploadedFileCollection UploadedFiles
        {
            get
            {
                List<UploadedFile> files = new List<UploadedFile>();
                HttpFileCollection posted = Context == null ? null : Context.Request.Files;
                if (posted != null)
                {
                    string[] keys = posted.AllKeys;
                    for (int i = 0; i < keys.Length; i++)
                    {
                        HttpPostedFile file = posted[i];
                        if (keys[i] == UniqueID && file != null && !string.IsNullOrEmpty(file.FileName))
                        {
                            files.Add(new UploadedFile(file));
                        }
                    }
                }
                return new UploadedFileCollection(files);
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // Several files may be picked at once; all of them post under this control's name.
            Attributes["multiple"] = "multiple";
            base.Render(writer);
        }
    }

    public class UploadedFileCollection : ReadOnlyCollection<UploadedFile>
    {
        internal UploadedFileCollection(IList<UploadedFile> files) : base(files)
        {
        }
    }

    public class UploadedFile
    {
        private readonly HttpPostedFile _file;

        internal UploadedFile(HttpPostedFile file)
        {
            _file = file;
        }

        /// <summary>The name as the browser sent it (some send the whole client path).</summary>
        public string FileName
        {
            get { return _file.FileName; }
        }

        public int ContentLength
        {
            get { return _file.ContentLength; }
        }

        public Stream InputStream
        {
            get { return _file.InputStream; }
        }

        /// <summary>The file name without any client path.</summary>
        public string GetName()
        {
            string name = _file.FileName ?? "";
            int cut = Math.Max(name.LastIndexOf('\\'), name.LastIndexOf('/'));
            return cut >= 0 ? name.Substring(cut + 1) : name;
        }

        public void SaveAs(string fileName, bool overwrite)
        {
            if (!overwrite && File.Exists(fileName))
            {
                throw new IOException("The file '" + fileName + "' already exists.");
            }
            _file.SaveAs(fileName);
        }
    }
}
