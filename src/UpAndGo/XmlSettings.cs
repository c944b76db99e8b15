/*
 * Keeps the program's settings as an XML document that is read from and saved to one file path.
 * The constructor loads the file at once through LoadSettings. LoadSettings copies the root
 * attributes, the first REGDATA node and every DEVICE node into fields, RegistrationData, Devices
 * and LastDevice, and builds a fresh SETTINGS root in memory when the file cannot be read.
 * Property setters, SaveDevice and SaveRegData change only the in-memory nodes. Nothing reaches
 * disk until WriteSettings saves the document and reloads it, which also rebuilds those cached
 * objects.
 */
using System;
using System.Xml;

namespace UpAndGo
{
    public class XmlSettings : XmlDocument
    {
		#region OPERATION INFO
		
		#region TOP NODES
		/// <summary>
		/// The root element name is used only when a new document is built after a failed load; a
		/// loaded file is read through DocumentElement whatever its root is called.
		/// </summary>
		const string N_SETTINGS = "SETTINGS";
		const string N_DEVICES = "DEVICES";
		const string N_REGDATA = "REGDATA";
		#endregion
		
		#region DEVICE
		const string N_DEVICE = "DEVICE";
		#endregion
		
		#region SETTINGS ATTRIBUTES
		const string A_TRANSLATION = "translation";
		const string A_LASTCHECK = "lastcheck";
		const string A_CARDSPEED = "cardspeed";
        const string A_FIRSTLOAD = "firstload";
		#endregion
		
		#region REGDATA ATTRIBUTES
		const string A_GARAGE = "garage";
		const string A_VAT = "vat";
		const string A_ADDRESS = "address";
		const string A_CITY = "city";
		const string A_POSTCODE = "postcode";
        const string A_STATE = "state";
        const string A_DISTRICT = "district";
        const string A_PHONE = "phone";
		const string A_MAIL = "mail";
		const string A_WEBSITE = "website";
		const string A_CODEREG = "codereg";
		#endregion

		#region DEVICES NODES ATTRIBUTES
		const string A_SN = "sn";
		const string A_NAME = "name";
		const string A_VER = "version";
		const string A_SRVVER = "srvver";
		const string A_FILE = "filename";
		const string A_ISREG = "isreg";
		const string A_DATEREG = "datereg";
		const string A_LANG = "language";
		const string A_BRAND = "brand";

		#endregion
		#endregion

		#region MEMBERS
	    /// <summary>
	    /// Path given to the constructor; both Load and Save use it, so settings are read from and
	    /// written back to the same file.
	    /// </summary>
	    private string _xmlPath;
        private string _translation;
        private string _lastcheck;        
        private string _cardspeed;
        private string _firstload;

        /// <summary>
        /// Snapshot of the DEVICE nodes built by LoadSettings. SaveDevice does not add to it, so a
        /// newly saved device shows up here only after WriteSettings reloads. When the file has no
        /// DEVICE node, the array keeps its earlier value, which is empty at construction.
        /// </summary>
        Device[] _allDevices = new Device[]{ };

        /// <summary>
        /// Chosen by LoadSettings. Once it is non-null, later reloads keep it unless a stored
        /// device matches the current card's serial.
        /// </summary>
        private Device _lastDevice;
        private RegData _regData;
        #endregion

        #region PUBLIC PROPERTIES
        /// <summary>
        /// Each setter updates the cached text and the matching root attribute together, so the
        /// value is in the document ready for WriteSettings; nothing is written to disk here.
        /// </summary>
        public string Translation
        {
            get { return _translation; }
            set
            {
                _translation = value;
                DocumentElement.SetAttribute(A_TRANSLATION, _translation);
            }
        }
        public string LastCheck
        {
            get { return _lastcheck; }
            set
            {
                _lastcheck = value;
                DocumentElement.SetAttribute(A_LASTCHECK, _lastcheck);
            }
        }
        /// <summary>
        /// When the text is not a number, TryParse fails and the getter returns 0, while a missing
        /// attribute was cached as "-1" and reads as -1; for example "abc" gives 0 and "12" gives
        /// 12.
        /// </summary>
        public int CardSpeed
        {
            get 
            {
                int speed = 0;
                Int32.TryParse(_cardspeed, out speed);   
                return speed; 
            }
            set 
            {
                _cardspeed = value.ToString();
                DocumentElement.SetAttribute(A_CARDSPEED, _cardspeed); 
            }
        }
        /// <summary>
        /// Only the exact text "1" reads as true, so "0", "true" or an empty value read as false. A
        /// missing attribute was cached as "1", so a file without firstload counts as a first load.
        /// </summary>
        public bool FirstLoad
        {
            get 
            {
                if (_firstload == "1")
                    return true;
                else
                    return false;
            }
            set 
            {
                _firstload = value ? "1" : "0";
                DocumentElement.SetAttribute(A_FIRSTLOAD, _firstload);
            }
        }

        public string SettingFile
        {
            get { return _xmlPath; }
        }

		public Device LastDevice
		{
			get{ return _lastDevice; }
            set { _lastDevice = value; }
		}
        public Device[] Devices
        {
            get { return _allDevices; }
        }
        public RegData RegistrationData
        {
            get { return _regData; }
        }
        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Loading happens here, so an unreadable file gives an object holding default values
        /// instead of an exception.
        /// </summary>
        public XmlSettings(string xmlPath)
        {
            _xmlPath = xmlPath;

            LoadSettings();
        }
        #endregion

        //save last card
        public void SaveDevice(Utility.RemovableMedia card)
        {
            // A null card or one without a serial is ignored, because the serial is the only key
            // for finding the node again.
            if (card == null)
                return;

            if (String.IsNullOrEmpty(card.Serial))
                return;

            // A node with the same serial is updated in place, so saving never adds a second node
            // for a serial already stored; otherwise a new node is added under DEVICES.
            XmlElement deviceNode = (XmlElement)FindDeviceNode(card.Serial);

            // find device in xml and update it
            if (deviceNode == null) 
                deviceNode = NewDeviceNode();

            // A null property leaves the stored attribute as it is, so a partial card object never
            // blanks out values already saved. SetAttribute adds an attribute that a node from an
            // older file lacks. datereg is never written here.
            if (card.Serial != null)
                deviceNode.SetAttribute(A_SN, card.Serial); 

            if (card.Name != null)
                deviceNode.SetAttribute(A_NAME, card.Name); 

            if (card.Version != null)
                deviceNode.SetAttribute(A_VER, card.Version); 

            if (card.ServerVersion != null)
                deviceNode.SetAttribute(A_SRVVER, card.ServerVersion);

            if (card.RegistrationStatus != null)
                deviceNode.SetAttribute(A_ISREG, card.RegistrationStatus);

            if (card.FileName != null)
                deviceNode.SetAttribute(A_FILE, card.FileName);

            // The card's UnlockCode goes into codereg, which LoadDevice checks: a stored
            // Registered status with an empty codereg reads back as NotReg.
            if (card.UnlockCode != null)
                deviceNode.SetAttribute(A_CODEREG, card.UnlockCode);

            if (card.Language != null)
                deviceNode.SetAttribute(A_LANG, card.Language);

            if (card.Brand != null)
                deviceNode.SetAttribute(A_BRAND, card.Brand); 

		}

        /// <summary>
        /// Updates the first REGDATA node found anywhere under the root, creating one if absent.
        /// data must not be null, since its fields are read without a check. RegistrationData keeps
        /// the values from the last load until WriteSettings reloads.
        /// </summary>
        public void SaveRegData(RegData data)
        {
            XmlElement regData = (XmlElement)DocumentElement.SelectSingleNode("descendant::"+N_REGDATA);

            // find registration data in xml and update it
            if (regData == null) 
                regData = NewRegDataNode();

            // A null field keeps the stored value, and an empty string clears it. An attribute
            // missing from a node written by an older version is added.
            if (data.Garage != null)
                regData.SetAttribute(A_GARAGE, data.Garage); 

            if (data.Vat != null)
                regData.SetAttribute(A_VAT, data.Vat); 

            if (data.Address != null)
                regData.SetAttribute(A_ADDRESS, data.Address); 

            if (data.City != null)
                regData.SetAttribute(A_CITY, data.City);

            if (data.Postcode != null)
                regData.SetAttribute(A_POSTCODE, data.Postcode);

            if (data.State != null)
                regData.SetAttribute(A_STATE, data.State);

            if (data.District != null)
                regData.SetAttribute(A_DISTRICT, data.District);

            if (data.Phone != null)
                regData.SetAttribute(A_PHONE, data.Phone);

            if (data.Mail != null)
                regData.SetAttribute(A_MAIL, data.Mail);

            if (data.WebSite!= null)
                regData.SetAttribute(A_WEBSITE, data.WebSite);

            if (data.CodeReg != null)
                regData.SetAttribute(A_CODEREG, data.CodeReg);
        }

        /// <summary>
        /// Scans DEVICE elements at any depth in document order and returns the first whose sn
        /// equals serial by exact, case-sensitive comparison, skipping nodes without sn. Null means
        /// the serial is not stored yet.
        /// </summary>
        XmlNode FindDeviceNode(string serial)
        {
            foreach (XmlNode node in DocumentElement.SelectNodes("descendant::" + N_DEVICE))
            {
                if (node.Attributes[A_SN] != null && node.Attributes[A_SN].Value == serial)
                    return node;
            }

            return null;
        }

        /// <summary>
        /// Adds a DEVICE with every attribute present but empty.
        /// </summary>
        XmlElement NewDeviceNode()
        {
            // Because every attribute starts out present, each one exists on the node even when
            // SaveDevice has no value for it.
            XmlElement newDevice = CreateElement(N_DEVICE);

            XmlAttribute attrSerial = CreateAttribute(A_SN);
            XmlAttribute attrName = CreateAttribute(A_NAME);
            XmlAttribute attrVersion = CreateAttribute(A_VER);
            XmlAttribute attrSrvVersion = CreateAttribute(A_SRVVER);
            XmlAttribute attrFile = CreateAttribute(A_FILE);
            XmlAttribute attrIsReg = CreateAttribute(A_ISREG);
            XmlAttribute attrDateReg = CreateAttribute(A_DATEREG);
            XmlAttribute attrCodeReg = CreateAttribute(A_CODEREG);
            XmlAttribute attrLang = CreateAttribute(A_LANG);
            XmlAttribute attrBrand = CreateAttribute(A_BRAND);

            newDevice.SetAttributeNode(attrSerial);
            newDevice.SetAttributeNode(attrName);
            newDevice.SetAttributeNode(attrVersion);
            newDevice.SetAttributeNode(attrSrvVersion);
            newDevice.SetAttributeNode(attrFile);
            newDevice.SetAttributeNode(attrIsReg);
            newDevice.SetAttributeNode(attrDateReg);
            newDevice.SetAttributeNode(attrCodeReg);
            newDevice.SetAttributeNode(attrLang);
            newDevice.SetAttributeNode(attrBrand);

            // The DEVICES container is created with the first device, so a fresh document gets one
            // only when a device is saved.
            if( DocumentElement.GetElementsByTagName(N_DEVICES).Count <= 0 )
            {
                XmlElement devicesElement = CreateElement(N_DEVICES);
                DocumentElement.AppendChild(devicesElement);                

            }

            // The indexer returns the first direct child named DEVICES, which is where each new
            // device goes.
            DocumentElement[N_DEVICES].AppendChild(newDevice);

            return newDevice;
           
        }

        /// <summary>
        /// Appends a REGDATA with all eleven attributes empty.
        /// </summary>
        XmlElement NewRegDataNode()
        {
            // Unlike devices, REGDATA sits directly under the root with no container, and
            // SaveRegData fills its attributes right after.
            XmlElement regData = CreateElement(N_REGDATA);

            XmlAttribute attrGarage = CreateAttribute(A_GARAGE);
            XmlAttribute attrVat = CreateAttribute(A_VAT);
            XmlAttribute attrAddress = CreateAttribute(A_ADDRESS);
            XmlAttribute attrCity = CreateAttribute(A_CITY);
            XmlAttribute attrPostcode = CreateAttribute(A_POSTCODE);
            XmlAttribute attrState = CreateAttribute(A_STATE);
            XmlAttribute attrDistrict = CreateAttribute(A_DISTRICT);
            XmlAttribute attrPhone = CreateAttribute(A_PHONE);
            XmlAttribute attrMail = CreateAttribute(A_MAIL);
            XmlAttribute attrWebSite = CreateAttribute(A_WEBSITE);
            XmlAttribute attrCodeReg = CreateAttribute(A_CODEREG);

            regData.SetAttributeNode(attrGarage);
            regData.SetAttributeNode(attrVat);
            regData.SetAttributeNode(attrAddress);
            regData.SetAttributeNode(attrCity);
            regData.SetAttributeNode(attrPostcode);
            regData.SetAttributeNode(attrState);
            regData.SetAttributeNode(attrDistrict);
            regData.SetAttributeNode(attrPhone);
            regData.SetAttributeNode(attrMail);
            regData.SetAttributeNode(attrWebSite);
            regData.SetAttributeNode(attrCodeReg);

            DocumentElement.AppendChild(regData);
            
            return regData;
        }

		#region PUBLIC METHODS

        /// <summary>
        /// Returns a Device in every case, never null. A known serial gives the stored values, or a
        /// default Device with status NotReg if no node matches. A card without a serial gives a
        /// Device built from the card's own fields, and a null card gives a default Device. It
        /// reads the live document, so unsaved SaveDevice changes are seen.
        /// </summary>
        public Device LoadDevice(Utility.RemovableMedia sdcard)
        {
            Device dev = new Device();

            if (sdcard != null && !String.IsNullOrEmpty(sdcard.Serial))
            {
                XmlNode deviceNode = FindDeviceNode(sdcard.Serial);

                if (deviceNode != null)
                {
                    dev.Serial = (deviceNode.Attributes[A_SN] == null) ? "" : deviceNode.Attributes[A_SN].InnerText;
                    dev.Name = (deviceNode.Attributes[A_NAME] == null) ? "" : deviceNode.Attributes[A_NAME].InnerText;
                    dev.Version = (deviceNode.Attributes[A_VER] == null) ? "" : deviceNode.Attributes[A_VER].InnerText;
                    dev.SrvVersion = (deviceNode.Attributes[A_SRVVER] == null) ? "" : deviceNode.Attributes[A_SRVVER].InnerText;
                    dev.FilePath = (deviceNode.Attributes[A_FILE] == null) ? "" : deviceNode.Attributes[A_FILE].InnerText;
                    dev.IsReg = (deviceNode.Attributes[A_ISREG] == null) ? "" : deviceNode.Attributes[A_ISREG].InnerText;
                    dev.DateReg = (deviceNode.Attributes[A_DATEREG] == null) ? "" : deviceNode.Attributes[A_DATEREG].InnerText;
                    dev.CodeReg = (deviceNode.Attributes[A_CODEREG] == null) ? "" : deviceNode.Attributes[A_CODEREG].InnerText;
                    dev.Language = (deviceNode.Attributes[A_LANG] == null) ? "" : deviceNode.Attributes[A_LANG].InnerText;
                    dev.Brand = (deviceNode.Attributes[A_BRAND] == null) ? "" : deviceNode.Attributes[A_BRAND].InnerText;

                    // need to recheck code
                    if (String.IsNullOrEmpty(dev.CodeReg) && dev.IsReg == Device.Registered)
                        dev.IsReg = Device.NotReg;
                }
            }
            else if (sdcard != null)
            {
                // Only these six fields are copied; Serial, SrvVersion and DateReg stay empty and
                // IsReg stays NotReg.
                dev.Name = sdcard.Name;
                dev.Version = sdcard.Version;
                dev.FilePath = sdcard.FileName;
                dev.CodeReg = sdcard.UnlockCode;
                dev.Language = sdcard.Language;
                dev.Brand = sdcard.Brand;

            }
            
            return dev;
        }
		/// <summary>
		/// Can run again after a save: it re-reads the file, replaces RegistrationData with a new
		/// object and rebuilds Devices. LastDevice is reset only when it is null.
		/// </summary>
		public void LoadSettings()
		{
			try
			{
                // A new RegData on each load means that a file without REGDATA reads as empty
                // strings instead of keeping earlier values.
                _regData = new RegData();
                		
				bool first = _lastDevice == null;
				
				if (first)
					_lastDevice = new Device();

                // Load replaces the whole document, so changes made through setters, SaveDevice or
                // SaveRegData are lost unless WriteSettings saved them first. A missing file or
                // malformed XML throws here and goes to the catch block.
                Load(_xmlPath);
				XmlElement xmlSettings = this.DocumentElement;

				// An absent root attribute falls back to a default: empty for translation and
				// lastcheck, "-1" for cardspeed and "1" for firstload. The catch block writes the
				// same defaults.
				_translation = (xmlSettings.Attributes[A_TRANSLATION] != null) ? xmlSettings.GetAttribute(A_TRANSLATION) : "";
				_lastcheck = (xmlSettings.Attributes[A_LASTCHECK] != null) ? xmlSettings.GetAttribute(A_LASTCHECK) : "";
				_cardspeed = (xmlSettings.Attributes[A_CARDSPEED] != null) ? xmlSettings.GetAttribute(A_CARDSPEED) : "-1";
                _firstload = (xmlSettings.Attributes[A_FIRSTLOAD] != null) ? xmlSettings.GetAttribute(A_FIRSTLOAD) : "1";


                #region REGISTRATION
                XmlNodeList xmlReg = xmlSettings.SelectNodes("descendant::" + N_REGDATA);

                if (xmlReg.Count > 0)
                {
                    XmlNode reg = xmlReg[0];

                    _regData.Garage = (reg.Attributes[A_GARAGE] == null) ? "" : reg.Attributes[A_GARAGE].InnerText;
                    _regData.Vat = (reg.Attributes[A_VAT] == null) ? "" : reg.Attributes[A_VAT].InnerText;
                    _regData.Address = (reg.Attributes[A_ADDRESS] == null) ? "" : reg.Attributes[A_ADDRESS].InnerText;
                    _regData.City = (reg.Attributes[A_CITY] == null) ? "" : reg.Attributes[A_CITY].InnerText;
                    _regData.Postcode = (reg.Attributes[A_POSTCODE] == null) ? "" : reg.Attributes[A_POSTCODE].InnerText;
                    _regData.State = (reg.Attributes[A_STATE] == null) ? "" : reg.Attributes[A_STATE].InnerText;
                    _regData.District = (reg.Attributes[A_DISTRICT] == null) ? "" : reg.Attributes[A_DISTRICT].InnerText;
                    _regData.Phone = (reg.Attributes[A_PHONE] == null) ? "" : reg.Attributes[A_PHONE].InnerText;
                    _regData.Mail = (reg.Attributes[A_MAIL] == null) ? "" : reg.Attributes[A_MAIL].InnerText;
                    _regData.WebSite = (reg.Attributes[A_WEBSITE] == null) ? "" : reg.Attributes[A_WEBSITE].InnerText;
                    _regData.CodeReg = (reg.Attributes[A_CODEREG] == null) ? "" : reg.Attributes[A_CODEREG].InnerText;
                }
                #endregion

                if (xmlSettings.SelectNodes("descendant::" + N_DEVICE).Count > 0)
                {
                    int i = 0;
                    // The array is sized to the node count and filled in document order, so its
                    // last element is the last DEVICE in the file.
                    _allDevices = new Device[xmlSettings.SelectNodes("descendant::" + N_DEVICE).Count];

                    foreach (XmlNode device in xmlSettings.SelectNodes("descendant::" + N_DEVICE))
                    {
                        Device dev = new Device();

                        dev.Serial = (device.Attributes[A_SN] == null) ? "" : device.Attributes[A_SN].InnerText;
                        dev.Name = (device.Attributes[A_NAME] == null) ? "" : device.Attributes[A_NAME].InnerText;
                        dev.Version = (device.Attributes[A_VER] == null) ? "" : device.Attributes[A_VER].InnerText;
                        dev.SrvVersion = (device.Attributes[A_SRVVER] == null) ? "" : device.Attributes[A_SRVVER].InnerText;
                        dev.FilePath = (device.Attributes[A_FILE] == null) ? "" : device.Attributes[A_FILE].InnerText;
                        dev.IsReg = (device.Attributes[A_ISREG] == null) ? "" : device.Attributes[A_ISREG].InnerText;
                        dev.DateReg = (device.Attributes[A_DATEREG] == null) ? "" : device.Attributes[A_DATEREG].InnerText;
                        dev.CodeReg = (device.Attributes[A_CODEREG] == null) ? "" : device.Attributes[A_CODEREG].InnerText;
                        dev.Language = (device.Attributes[A_LANG] == null) ? "" : device.Attributes[A_LANG].InnerText;
                        dev.Brand = (device.Attributes[A_BRAND] == null) ? "" : device.Attributes[A_BRAND].InnerText;

                        _allDevices[i] = dev;
                        i++;
                    }
                }

                if (_allDevices != null && _allDevices.Length > 0)
				{
                    if (first)
                    {
                        // On a first load, the last device in the file becomes LastDevice; with A,
                        // B and C stored, that is C.
                        _lastDevice = _allDevices[_allDevices.Length - 1];
                    }
                    else
                    {
                        // On a reload, LastDevice switches to the stored device whose serial
                        // matches Global.CurrentCard. The loop does not stop early, so with
                        // duplicate serials the last match wins. With no match, the previous
                        // LastDevice object is kept.
                        if(!String.IsNullOrEmpty(Global.CurrentCard.Serial))
                            foreach (Device d in _allDevices)
                            {
                                if (d.Serial == Global.CurrentCard.Serial)
                                    _lastDevice = d;
                            }
                    }
				}
			}
			catch(Exception)
			{
                // new settings
                XmlElement xmlSettings = CreateElement(N_SETTINGS);
                // The fresh root gets all four attributes with their defaults, and each cached
                // field is set in the same statement, so properties and document agree.
                // RegistrationData stays the empty object created above, and nothing is written
                // until WriteSettings.
                XmlAttribute attrTranslation = CreateAttribute(A_TRANSLATION);
                XmlAttribute attrLastCheck = CreateAttribute(A_LASTCHECK);
                XmlAttribute attrCardSpeed = CreateAttribute(A_CARDSPEED);
                XmlAttribute attrFirstLoad = CreateAttribute(A_FIRSTLOAD);
                
                _translation = attrTranslation.Value = "";
                _lastcheck = attrLastCheck.Value = "";
                _cardspeed = attrCardSpeed.Value = "-1";
                _firstload = attrFirstLoad.Value = "1";

                xmlSettings.SetAttributeNode(attrTranslation);
                xmlSettings.SetAttributeNode(attrLastCheck);
                xmlSettings.SetAttributeNode(attrCardSpeed);
                xmlSettings.SetAttributeNode(attrFirstLoad);

                this.AppendChild(xmlSettings); 
			}
		}

		/// <summary>
		/// Saves to the constructor's path, then reloads so that Devices and RegistrationData
		/// reflect what was written. Any exception is swallowed and the method returns normally; a
		/// failed save skips the reload and leaves the in-memory state unchanged.
		/// </summary>
		public void WriteSettings()
		{
            try
            {
                Save(_xmlPath);
				LoadSettings();
            }
            catch (Exception)
            {
            }
				
		}
		#endregion

        #region NESTED DATA
        /// <summary>
        /// Holder for the REGDATA attributes; every field starts empty, so unread values are empty
        /// strings, not nulls, while in SaveRegData a null field means keep the stored value.
        /// </summary>
        public class RegData
        {
            public string Garage;
            public string Vat;
            public string Address;
            public string City;
            public string Postcode;
            public string State;
            public string District;
            public string Phone;
            public string Mail;
            public string WebSite;
            public string CodeReg;

            public RegData()
            {
                Garage = "";
                Vat = "";
                Address = "";
                City = "";
                Postcode = "";
                State = "";
                District = "";
                Phone = "";
                Mail = "";
                WebSite = "";
                CodeReg = "";
            }
        }
     
        /// <summary>
        /// Holder for one DEVICE node. IsReg holds one of the three string codes below as written
        /// in isreg and defaults to NotReg; every other field starts empty.
        /// </summary>
        public class Device
        {
            public const string NotReg = "0";
            public const string WaitingReg = "1";
            public const string Registered = "2";

            public string Serial;
            public string Name;
            public string Version;
            public string SrvVersion;
            public string FilePath;
            public string IsReg;
            public string DateReg;
            public string CodeReg;
            public string Language;
            public string Brand;

            public Device()
            {
                Serial = "";
                Name = "";
                Version = "";
                SrvVersion = "";
                FilePath = "";
                IsReg = NotReg;
                CodeReg = "";
                DateReg = "";
                Language = "";
                Brand = "";
            }
        }
        #endregion
    }
}
