/*
 * Holds one outgoing mail job: recipients, subject, body, attached streams and an SSL flag. Every
 * constructor chains to the recipients-only one, which keeps only addresses matching a fixed email
 * pattern, so bad entries are silently dropped rather than rejected. Title and Content start as
 * localized resource strings until a constructor or setter replaces them. IsGoodTask tells callers
 * whether any recipient survived that filter.
 */
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;
using System.Text.RegularExpressions;
using ReportMailResources = Localization.Messages.ReportEmailingService.ReportMailResources;

namespace ReportEmailingService
{
  public sealed class MailTask
  {

    public MailTask(IEnumerable<string> to)
    {
      To = new List<string>();
      // A null sequence is treated as empty, so To ends up empty and IsGoodTask is false.
      if (to == null)
      {
        to = new List<string>();
      }

      foreach (var toMail in to)
      {
        if (!IsValidEmail(toMail))
        {
          continue;
        }
        To.Add(toMail);
      }
    }

    public MailTask(IEnumerable<string> to, string title, string content)
      : this(to)
    {
      Title = title;
      Content = content;
    }

    public MailTask(IEnumerable<string> to, string title, string content, IEnumerable<Stream> attaches)
      : this(to, title, content)
    {
      Attaches = attaches;
    }

    public MailTask(IEnumerable<string> to, IEnumerable<Stream> attaches)
      : this(to)
    {
      Attaches = attaches;
    }



    public List<string> To
    {
      get { return _to; }
      set { _to = value; }
    }

    public string Title
    {
      get { return _title; }
      set { _title = value; }
    }

    public string Content
    {
      get { return _content; }
      set { _content = value; }
    }

    public IEnumerable<Stream> Attaches
    {
      get { return _attaches; }
      set { _attaches = value; }
    }

    public bool EnableSsl
    {
      get { return _enableSsl; }
      set { _enableSsl = value; }
    }

    public bool IsGoodTask
    {
      get
      {
        // True when at least one address passed the filter; title, content and attachments are not
        // checked.
        return To.Count > 0;
      }
    }




    #region Private methods

    private bool IsValidEmail(string email)
    {
      const string pattern = @"^([0-9a-zA-Z]([-\.\w]*[0-9a-zA-Z])*@([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,9})$";
      Regex check = new Regex(pattern);
      if (check.Match(email).Success)
      {
        return true;
      }
      return false;
    }

    #endregion

    private List<string> _to;
    private IEnumerable<Stream> _attaches;

    private string _content = ReportMailResources.content;
    
    private string _title = ReportMailResources.title;

    private bool _enableSsl;

  }

}
