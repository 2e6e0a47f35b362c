/*
 * Decides whether the product is activated or still within a trial, keeping its state as encoded
 * values under a registry key in the current user hive whose path includes the value from
 * ErrorReporter.gbl. The constructor builds the path segments and encoded value names, and every
 * other method relies on them. ValidateLicense first compares a stored, Cipher-decoded activation
 * value with the expected one. If that fails, it falls back to EvaluateTrialStatus, which reads or
 * records a start date and a use count. StoreActivation writes the value that ValidateLicense
 * reads, and VerifyInstallFile compares a decrypted file's text with the same ErrorReporter.gbl
 * value.
 */
using System;
using System.IO;
using System.Text;
using Microsoft.Win32;

internal sealed class LicenseRegistry
{
    private string registryRoot;

    private string registryProduct;

    private string productKey;

    private string machineId;

    private string activationValueName;

    private string activationValue;

    private string startDateValueName;

    private string usageCountValueName;

    private string customerName;

    private string companyName;

    private string productEdition;

    private string supportCode;

    private string installKey;

    private string installVector;

    private string installExtra;

    private int installFileCodePage;

    internal LicenseRegistry()
    {
        this.Initialize();
    }

    private void Initialize()
    {
        this.installKey = string.Empty;
        this.installVector = string.Empty;
        this.installExtra = string.Empty;
        // Code page 65001 is UTF-8; VerifyInstallFile reads the install file with it.
        this.installFileCodePage = 65001;
        this.registryRoot = string.Empty;
        this.registryProduct = string.Empty;
        this.productKey = string.Empty;
        // The three path segments are put together from catalog fragments; BuildKeyPath and the
        // encoded value names below both depend on them.
        this.registryRoot = TextCatalog.GetText29() + TextCatalog.GetText51() + TextCatalog.GetText42() + TextCatalog.GetText56() + TextCatalog.GetText59() + TextCatalog.GetText37() + TextCatalog.GetText54() + TextCatalog.GetText41();
        this.registryProduct = TextCatalog.GetText23() + TextCatalog.GetText11() + TextCatalog.GetText24() + TextCatalog.GetText63() + TextCatalog.GetText29() + TextCatalog.GetText51() + TextCatalog.GetText42() + TextCatalog.GetText56();
        this.productKey = TextCatalog.GetText11() + TextCatalog.GetText52() + TextCatalog.GetText52() + TextCatalog.GetText48() + TextCatalog.GetText45() + TextCatalog.GetText39() + TextCatalog.GetText37() + TextCatalog.GetText56() + TextCatalog.GetText45() + TextCatalog.GetText51() + TextCatalog.GetText50();
        this.machineId = ErrorReporter.gbl();
        new Cipher().doy();
        this.activationValueName = this.EncodeText(this.registryProduct);
        // The expected activation value is the first five characters of productKey, so productKey
        // must have at least five characters or Substring throws here.
        this.activationValue = this.EncodeText(this.productKey.Substring(0, 5));
        // Value names are stored only in their EncodeText form, so the registry holds digit
        // strings instead of the plain names.
        this.startDateValueName = this.EncodeText(NumberFormats.boc);
        this.usageCountValueName = this.EncodeText(NumberFormats.boi);
    }

    /// <summary>
    /// Turns each character into its integer code, formats it with a format string from
    /// StringTable, and joins the results with no separator; for "AB", the codes 65 and 66 are
    /// formatted and concatenated. Empty input returns an empty string, and null input throws at
    /// ToCharArray.
    /// </summary>
    internal string EncodeText(string text)
    {
        string result = string.Empty;
        char[] array = text.ToCharArray();
        StringBuilder stringBuilder = new StringBuilder();
        char[] array2 = array;
        for (int i = 0; i < array2.Length; i++)
        {
            char c = array2[i];
            int num = Convert.ToInt32(c);
            stringBuilder.Append(num.ToString(StringTable.agv(-76190002)));
        }
        result = stringBuilder.ToString();
        return result;
    }

    private string BuildKeyPath()
    {
        // The path takes four arguments, so any change to the machineId value produces a different
        // key, and the earlier activation and trial values are then not found.
        return string.Format(StringTable.agv(-76212736), this.registryRoot, this.registryProduct, this.productKey, this.machineId);
    }

    /// <summary>
    /// Checks without recording a use (recordUse false), and treats a missing key as invalid
    /// (requireKey true), so this call never starts a trial; keyFound and isInvalid are discarded.
    /// </summary>
    internal bool TryValidate(out bool isLicensed)
    {
        bool flag = false;
        bool flag2 = false;
        return this.ValidateLicense(false, true, out isLicensed, out flag, out flag2);
    }

    /// <summary>
    /// Returns true when activated (isLicensed true) or when the trial is Active. isInvalid is set
    /// for a missing key under requireKey, or for a Tampered or Error trial. Expired and
    /// LimitReached return false with isInvalid left false.
    /// </summary>
    internal bool ValidateLicense(bool recordUse, bool requireKey, out bool isLicensed, out bool keyFound, out bool isInvalid)
    {
        isLicensed = false;
        keyFound = false;
        isInvalid = false;
        bool flag = false;
        Cipher cipher = new Cipher();
        string keyPath = this.BuildKeyPath();
        RegistryKey registryKey;
        RegistryImageStore store = new RegistryImageStore();
        bool flag3 = store.TryOpenKey(RegistryHive.CurrentUser, keyPath, out registryKey);
        // A key that is missing or fails to open is not an error here; control goes on to the
        // trial check unless requireKey stops it.
        if (!flag3 || registryKey == null)
        {
            flag = false;
        }
        else
        {
            keyFound = true;
            // Each method here calls doy() on its Cipher before it encodes or decodes with it.
            cipher.doy();
            object obj = store.ReadValue(registryKey, this.activationValueName);
            if (obj == null)
            {
                flag = false;
            }
            else
            {
                string text = obj.ToString();
                string text2 = cipher.doz(text);
                string text3 = this.activationValue;
                // string.Equals is an exact ordinal comparison, so any difference in the decoded
                // text means not activated.
                bool flag4 = text3.Equals(text2);
                if (flag4)
                {
                    flag = true;
                }
            }
        }
        if (flag)
        {
            isLicensed = flag;
            return true;
        }
        // Stopping here means a call with requireKey never reaches EvaluateTrialStatus, so no
        // start date or count gets written.
        if (requireKey && !keyFound)
        {
            isInvalid = true;
            return false;
        }
        TrialStatus status = this.EvaluateTrialStatus(recordUse);
        switch (status)
        {
            case TrialStatus.Active:
                return true;
            case TrialStatus.Tampered:
                isInvalid = true;
                break;
            case TrialStatus.Error:
                isInvalid = true;
                break;
        }
        return false;
    }

    /// <summary>
    /// Creates the key if needed and writes the activation value in doy-encoded form, the
    /// counterpart of the doz decode in ValidateLicense. Returns false when the key can't be
    /// created or the write fails.
    /// </summary>
    internal bool StoreActivation()
    {
        Cipher cipher = new Cipher();
        string keyPath = this.BuildKeyPath();
        RegistryImageStore store = new RegistryImageStore();
        cipher.doy();
        RegistryKey registryKey = store.CreateKey(RegistryHive.CurrentUser, keyPath);
        bool result;
        if (registryKey == null)
        {
            result = false;
        }
        else
        {
            string value = cipher.doy(this.activationValue);
            bool flag = store.WriteValue(registryKey, this.activationValueName, value);
            if (flag)
            {
                result = true;
            }
            else
            {
                result = false;
            }
        }
        return result;
    }

    /// <summary>
    /// The four get and set pairs only hold values for callers; no method in this class reads them.
    /// </summary>
    internal string GetCustomerName()
    {
        return this.customerName;
    }

    internal void SetCustomerName(string value)
    {
        this.customerName = value;
    }

    internal string GetCompanyName()
    {
        return this.companyName;
    }

    internal void SetCompanyName(string value)
    {
        this.companyName = value;
    }

    internal string GetProductEdition()
    {
        return this.productEdition;
    }

    internal void SetProductEdition(string value)
    {
        this.productEdition = value;
    }

    internal string GetSupportCode()
    {
        return this.supportCode;
    }

    internal void SetSupportCode(string value)
    {
        this.supportCode = value;
    }

    /// <summary>
    /// Reads the trial start date and use count, records a use when asked, and then classifies the
    /// trial. Any read, decode or parse failure on a value whose key opened gives Tampered; any
    /// other exception gives Error.
    /// </summary>
    internal TrialStatus EvaluateTrialStatus(bool recordUse)
    {
        try
        {
            RegistryImageStore store = new RegistryImageStore();
            bool flag = false;
            bool flag2 = false;
            string datePath = this.BuildKeyPath();
            string countPath = this.BuildKeyPath();
            Cipher cipher = new Cipher();
            // Both dates start as ErrorReporter.hnt(). dateTime is replaced only by a stored start
            // date, so with no stored date the elapsed time comes out as zero days.
            DateTime dateTime = ErrorReporter.hnt();
            DateTime dateTime2 = ErrorReporter.hnt();
            // -1 marks a count that was never read.
            int num = -1;
            string text = dateTime.ToString(NumberFormats.bmw);
            cipher.doy();
            RegistryKey registryKey = null;
            bool flag3 = store.TryOpenKey(RegistryHive.CurrentUser, datePath, out registryKey);
            if (flag3)
            {
                flag = true;
                try
                {
                    object value = store.ReadValue(registryKey, this.startDateValueName);
                    string text2 = cipher.doz(value.ToString());
                    // The decoded text is cut at offsets 0, 4 and 6 into four-, two- and
                    // two-character groups joined by a separator, so it must be at least eight
                    // characters long. A missing value makes value.ToString() throw, and the catch
                    // turns that into Tampered.
                    dateTime = Convert.ToDateTime(text2.Substring(0, 4) + StringTable.agv(-76187542) + text2.Substring(4, 2) + StringTable.agv(-76187542) + text2.Substring(6, 2));
                }
                catch
                {
                    return TrialStatus.Tampered;
                }
            }
            RegistryKey registryKey2 = null;
            flag3 = store.TryOpenKey(RegistryHive.CurrentUser, countPath, out registryKey2);
            if (flag3)
            {
                flag2 = true;
                try
                {
                    object value2 = store.ReadValue(registryKey2, this.usageCountValueName);
                    string text3 = cipher.doz(value2.ToString());
                    num = Convert.ToInt32(text3);
                    // A stored count must lie between 1 and NumberFormats.boo + 1; if boo were 10,
                    // a count of 0 or 12 is Tampered and 11 is accepted.
                    bool flag4 = num < 1 || NumberFormats.boo + 1 < num;
                    if (flag4)
                    {
                        return TrialStatus.Tampered;
                    }
                }
                catch
                {
                    return TrialStatus.Tampered;
                }
            }
            else if (flag)
            {
                return TrialStatus.Tampered;
            }
            // When recording a use, a missing start date is written as today, and a missing count
            // begins at 0.
            if (recordUse)
            {
                if (!flag)
                {
                    RegistryKey registryKey3 = store.CreateKey(RegistryHive.CurrentUser, datePath);
                    string encodedDate = cipher.doy(text);
                    store.WriteValue(registryKey3, this.startDateValueName, encodedDate);
                }
                if (!flag2)
                {
                    num = 0;
                }
                if (num < 0)
                {
                    return TrialStatus.Tampered;
                }
                bool flag5 = NumberFormats.boo >= num;
                if (flag5)
                {
                    num++;
                    RegistryKey registryKey4 = store.CreateKey(RegistryHive.CurrentUser, countPath);
                    string encodedCount = cipher.doy(num.ToString());
                    store.WriteValue(registryKey4, this.usageCountValueName, encodedCount);
                }
            }
            else if (num < 1)
            {
                return TrialStatus.Tampered;
            }
            // TimeSpan.Days counts whole days and drops any part day; a clock set earlier than the
            // start gives negative days, which never count as expired.
            TimeSpan timeSpan = dateTime2 - dateTime;
            int days = timeSpan.Days;
            bool flag6 = NumberFormats.bon < days;
            if (flag6)
            {
                return TrialStatus.Expired;
            }
            bool flag7 = NumberFormats.boo < num;
            if (flag7)
            {
                return TrialStatus.LimitReached;
            }
            return TrialStatus.Active;
        }
        catch
        {
            return TrialStatus.Error;
        }
    }

    /// <summary>
    /// The install key and vector stay empty until this runs at the start of VerifyInstallFile.
    /// </summary>
    private void LoadInstallKeys()
    {
        this.installKey = StringTable.agv(-76212246);
        this.installVector = StringTable.agv(-76212273);
    }

    /// <summary>
    /// Returns true only when the file exists and its text, decrypted with the install key and
    /// vector and then decoded by the single-argument doz, equals ErrorReporter.gbl(). A missing
    /// file, a decrypt exception or a mismatch all return false; the out value from the first doz
    /// is not used.
    /// </summary>
    internal bool VerifyInstallFile()
    {
        this.LoadInstallKeys();
        string text = ErrorReporter.gaz() + NumberFormats.bop;
        bool flag = File.Exists(text);
        bool result;
        if (flag)
        {
            string text2 = File.ReadAllText(text, Encoding.GetEncoding(this.installFileCodePage));
            // Trim removes surrounding whitespace, such as a trailing newline, before the text is
            // decrypted.
            text2 = text2.Trim();
            Cipher cipher = new Cipher();
            string empty = string.Empty;
            cipher.doy();
            string text3 = text2;
            try
            {
                text3 = cipher.doz(text3, this.installKey, this.installVector, out empty);
                text3 = cipher.doz(text3);
            }
            catch
            {
                result = false;
                return result;
            }
            string text4 = ErrorReporter.gbl();
            bool flag2 = text4 == text3;
            if (flag2)
            {
                result = true;
                return result;
            }
        }
        result = false;
        return result;
    }
}
