/*
 * Gathers device, garage and vehicle text blocks, along with lists of ECU entries, parameters and
 * errors that the Add methods fill by parsing raw strings. AddParameter appends a parameter, and
 * AddParamDescription and AddParamValue then reach it by position. The index they take is
 * therefore the order of AddParameter calls. Each parameter keeps its values as display text and,
 * unless it is a status parameter, as numbers for the minimum and maximum.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Collections;

namespace UpAndGo
{
    public class PrintData
    {
        public BBDeviceInfo About;
        public BBGarage Garage;
        public BBVehicle Vehicle;
        public List<BBEcuInfo> EcuInfo;
        public List<BBParam> Parameters;
        public List<BBError> Errors;
        public PrintData()
        {
            About = new BBDeviceInfo();
            Garage = new BBGarage();
            Vehicle = new BBVehicle();
            EcuInfo = new List<BBEcuInfo>();
            Parameters = new List<BBParam>();
            Errors = new List<BBError>();
        }
        /// <summary>
        /// Splits on " : " with a space on each side, so "Engine : 1.6" gives name "Engine" and
        /// value "1.6". Text with no separator, or with two of them, is kept whole as the name with
        /// an empty value, and null or empty text is ignored.
        /// </summary>
        public void AddEcuInfo(string info)
        {
            if (!String.IsNullOrEmpty(info))
            {
                string[] ecuInfoComps = info.Split(new string[] { " : " }, StringSplitOptions.RemoveEmptyEntries);
                if (ecuInfoComps.Length == 2)
                    EcuInfo.Add(new BBEcuInfo(ecuInfoComps[0], ecuInfoComps[1]));
                else//no ":" in info: add to name, and no description
                    EcuInfo.Add(new BBEcuInfo(info, ""));
            }
        }
        public void AddParameter(string fastcode)
        {
            // A leading "FC" in any letter case is dropped, so "fc02..." is stored as "02...", and
            // the status check in BBParam sees the bare code.
            if (fastcode.ToUpper().StartsWith("FC")) fastcode = fastcode.Substring(2);
            Parameters.Add(new BBParam(fastcode));
        }
        /// <summary>
        /// index counts AddParameter calls from zero; an index outside the list throws rather than
        /// being skipped by the null check.
        /// </summary>
        public void AddParamDescription(int index, string descr)
        {
            if (Parameters[index] != null)
            {
                Parameters[index].AddDescription(descr);
            }
        }
        public void AddParamValue(int index, string value)
        {
            if (Parameters[index] != null)
            {
                Parameters[index].AddValue(value);
            }
        }
        /// <summary>
        /// Splits at the last hyphen: "Sensor fault-P" gives description "Sensor fault" and type
        /// "P". With no hyphen, the whole text is the description and the type is "-", and null or
        /// empty input adds nothing.
        /// </summary>
        public void AddError(string description)
        {
            if (!String.IsNullOrEmpty(description))
            {
                int sepPos = description.LastIndexOf("-");
                string descr, type;
                if (sepPos >= 0)
                {
                    descr = description.Substring(0, sepPos);
                    type = description.Substring(sepPos + 1);
                }
                else
                {
                    descr = description;
                    type = "-";
                }
                Errors.Add(new BBError(descr, type));
            }
        }
        ~PrintData()
        {
            About = null;
            Garage = null;
            Vehicle = null;
            EcuInfo = null;
            Parameters = null;
            Errors = null;
        }

        #region Class
        public class BBDeviceInfo
        {
            public string DeviceName = "";
            public string SerialNumber = "";
            public string SWVersion = "";
            public string HWVersion = "";
        }
        public class BBGarage
        {
            public string Ras = "";
            public string Vat = "";
            public string Address = "";
            public string Postcode = "";
            public string City = "";
            public string Phone = "";
            public string Mail = "";
        }
        public class BBVehicle
        {
            public string Plate = "";
            public string Maker = "";
            public string Model = "";
            public string Version = "";
            public string Type = "";
            public string System = "";
            public string ID = "";
        }
        public class BBEcuInfo
        {
            public string Name = "";
            public string Value = "";
            public BBEcuInfo(string name, string value)
            {
                Name = name;
                Value = value;
            }
        }
        public class BBParam
        {
            public string Fastcode;
            public string Description;
            public List<float> NumericValues;
            public ArrayList StatusValues;
            public ArrayList DisplayedValues;
            public bool IsStatus;
            /// <summary>
            /// Sorts NumericValues in place and returns the first element, so the stored order of
            /// the values is lost once this is read; an empty list yields negative infinity.
            /// </summary>
            public float MinValue//restituisce il più piccolo dei valori numerici
            {
                get
                {
                    if (NumericValues.Count > 0)
                    {
                        NumericValues.Sort();//lista ordinata dal più piccolo al più grande
                        return NumericValues[0];
                    }
                    else
                        return Single.NegativeInfinity;//se non ci sono elementi
                }
            }
            /// <summary>
            /// Also sorts in place and returns the last element; with no values it returns negative
            /// infinity, the same as MinValue.
            /// </summary>
            public float MaxValue//restituisce il più grande dei valori numerici
            {
                get
                {
                    if (NumericValues.Count > 0)
                    {
                        NumericValues.Sort();//lista ordinata dal più piccolo al più grande
                        return NumericValues[NumericValues.Count - 1];
                    }
                    else
                        return Single.NegativeInfinity;//se non ci sono elementi
                }
            }
            public BBParam(string fc)
            {
                Fastcode = fc;
                NumericValues = new List<float>();
                StatusValues = new ArrayList();
                DisplayedValues = new ArrayList();
                // A code starting with "02" marks a status parameter, whose values are only
                // displayed and never parsed into NumericValues.
                IsStatus = fc.StartsWith("02");
            }
            public bool IsFastcode(string value)
            {///<summary>Restituisce true se l'eventuale parametro di input è un fast code valido.</summary>
                if (String.IsNullOrEmpty(value)) return false;
                // Needs exactly twelve hex digits in either case after trimming; eleven or
                // thirteen characters fail.
                Regex fcRE = new Regex(@"^([0-9a-fA-F]){12}$");//Il fastcode non contiene solo numeri
                if (!fcRE.IsMatch(value.Trim())) return false;
                return true;
            }
            public void AddDescription(string descr)
            {/////<summary>Aggiunge una descrizione all'elenco.</summary>
                // A null or empty description becomes "--", so this method never leaves the field
                // blank.
                if (!String.IsNullOrEmpty(descr)) Description = descr;
                else Description = "--";
            }
            public void AddValue(string value)
            {////<summary>Aggiunge un valore all'elenco dei valori. Se non di tipo statough, vine usato per ricavare la lista dei valori numerici.</summary>
                value = value.Trim();
                // For a non-status parameter, each call adds one number and one display string, so
                // NumericValues and DisplayedValues stay the same length.
                if (!IsStatus)
                    NumericValues.Add(ExtractNumber(value));
                // Commas become dots in the display text too, so "12,5" is shown as "12.5".
                DisplayedValues.Add(value.Replace(',', '.'));
            }
            /// <summary>
            /// Takes the first unsigned number after turning commas into dots, so "approx. 12,5
            /// km/h" gives 12.5. A minus sign is not captured, so "-3" gives 3, and text with no
            /// digits gives negative infinity.
            /// </summary>
            private float ExtractNumber(string str)
            {
                str = str.Replace(',', '.');
                Match match = Regex.Match(str, @"(\d+\.?\d*|\.\d+)");
                float parameter=Single.NegativeInfinity;
                if (match.Success)
                {
                    // The en-GB culture reads the dot as the decimal separator whatever the
                    // machine's locale is.
                    Single.TryParse(match.Value, NumberStyles.Number, new CultureInfo("en-GB"), out parameter);
                }
                return parameter;
            }
            ~BBParam()
            {
                NumericValues = null;
                StatusValues = null;
                DisplayedValues = null;
            }
        }
        public class BBError
        {
            public string Description;
            public string Type;
            public BBError(string description, string type)
            {
                Description = description;
                Type = type;
            }
        }
        #endregion
    }
}
