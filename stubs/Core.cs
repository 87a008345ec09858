// Stand-in for the maker's framework (Welririx.Core, Welririx.Core.Business): defaults, conversion
// and the server's string table, which reads an owner's own .resx resources.
using System;
using System.Resources;

namespace Welririx.Core
{
    public static class ExceptionHelper
    {
    }

    public static class Converter
    {
        public static string CastToString(object p_Value)
        {
            return Convert.ToString(p_Value);
        }
    }

    public class LocalStrings
    {
        public Result LoadLocalString(ref string p_sText, object p_Owner, string p_sId)
        {
            string l_sText = null;
            try
            {
                l_sText = new ResourceManager(p_Owner.GetType()).GetString(p_sId);
            }
            catch (MissingManifestResourceException)
            {
            }

            if (null == l_sText)
            {
                return new Result(p_Owner, 0, ResultSeverity.Error, "String " + p_sId + " NOT FOUND in the resources of " + p_Owner.GetType().FullName + ".");
            }

            p_sText = l_sText;
            return Result.Success;
        }
    }

    public static class ServerApplication
    {
        public static readonly LocalStrings Strings = new LocalStrings();
    }
}

namespace Welririx.Core.Business
{
    public static class NullDefault
    {
        public const string StringDefault = "";
    }
}
