/*
 * Builds diagnostic property dumps for the printer service object and holds the helpers it uses to
 * lay out a line: unit scaling, left/center/right justification, width checks and font-record
 * rewriting. DoPropertiesLogging and DoPropertiesLogAfterEnable each collect property values into
 * one StringBuilder of Name=value lines separated by CRLF and pass it to Log in a single call.
 * UnitConversion scales the receipt line height, spacing and width in place according to MapMode.
 * DoJustify drains the shared leftText, centerText and rightText buffers through DoAlignment in
 * left, center, right order, then resets them together with hsBitmap and bmpNumberIncr. CheckSpace
 * and CheckUnitFeed both work on separator-delimited font records, in which field 4 is the width
 * scale.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.PointOfService.BaseServiceObjects;
using Microsoft.PointOfService;

namespace PosPrinterSO
{
    public partial class FenviRio : PosPrinterBase
    {
        /// <summary>
        /// Reads the capability and configuration properties one by one and logs them as a single
        /// block. Log is reached only after every value has been read. If a getter throws, or a
        /// property returns null so that its .ToString() call throws NullReferenceException,
        /// nothing is logged and the exception goes to the caller.
        /// </summary>
        void DoPropertiesLogging()
        {
            try
            {
                StringBuilder logString = new StringBuilder();
                // paraBinaryCon holds the text logged for BinaryConversion. It is Nibble or
                // Decimal for a legacy control object with that setting, and None for a service
                // that is not a legacy control object. It stays an empty string for a legacy
                // control object with any other setting.
                string paraBinaryCon=string.Empty;
                string controlObjectDesc = string.Empty;
                Version controlObjectVer = new Version();

                //If this driver uses the legacy CO or not
                if (this is Microsoft.PointOfService.ILegacyControlObject)
                {
                    if (((Microsoft.PointOfService.ILegacyControlObject)this).BinaryConversion==Microsoft.PointOfService.BinaryConversion.Nibble)
                        paraBinaryCon = "Nibble";
                    else if (((Microsoft.PointOfService.ILegacyControlObject)this).BinaryConversion == Microsoft.PointOfService.BinaryConversion.Decimal)
                        paraBinaryCon = "Decimal";

                    controlObjectDesc = ((Microsoft.PointOfService.ILegacyControlObject)this).ControlObjectDescription;
                    controlObjectVer =((Microsoft.PointOfService.ILegacyControlObject)this).ControlObjectVersion;
                }
                else
                {
                    // A service that does not implement ILegacyControlObject is never cast, so the
                    // fixed text None is logged in place of a BinaryConversion value.
                    paraBinaryCon = "None";
                }

                // Each entry is appended as Name=value followed by CRLF, so the log shows one
                // property per line under a dashed header.
                logString.Append("UPOS Properties:");
                logString.Append("\r\n");
                logString.Append("----------------------------");
                logString.Append("\r\n");
                logString.Append("AsyncMode=").Append(this.AsyncMode.ToString());
                logString.Append("\r\n");
                logString.Append("CapCharacterSet=").Append(this.CapCharacterSet.ToString());
                logString.Append("\r\n");
                logString.Append("CapCompareFirmwareVersion=").Append(this.CapCompareFirmwareVersion.ToString());
                logString.Append("\r\n");
                logString.Append("CapConcurrentJrnRec=").Append(this.CapConcurrentJrnRec.ToString());
                logString.Append("\r\n");
                logString.Append("CapConcurrentRecSlp=").Append(this.CapConcurrentRecSlp.ToString());
                logString.Append("\r\n");
                logString.Append("CapConcurrentJrnSlp=").Append(this.CapConcurrentJrnSlp.ToString());
                logString.Append("\r\n");
                logString.Append("CapConcurrentPageMode=").Append(this.CapConcurrentPageMode.ToString());
                logString.Append("\r\n");
                logString.Append("CapCoverSensor=").Append(this.CapCoverSensor.ToString());
                logString.Append("\r\n");
                logString.Append("CapJrn2Color=").Append(this.CapJrn2Color.ToString());
                logString.Append("\r\n");
                logString.Append("CapJrnBold=").Append(this.CapJrnBold.ToString());
                logString.Append("\r\n");
                logString.Append("CapJrnCartridgeSensor=").Append(this.CapJrnCartridgeSensor.ToString());
                logString.Append("\r\n");
                logString.Append("CapJrnColor=").Append(this.CapJrnColor.ToString());
                logString.Append("\r\n");
                logString.Append("CapJrnDHigh=").Append(this.CapJrnDHigh.ToString());
                logString.Append("\r\n");
                logString.Append("CapJrnDWide=").Append(this.CapJrnDWide.ToString());
                logString.Append("\r\n");
                logString.Append("CapJrnDWideDHigh=").Append(this.CapJrnDWideDHigh.ToString());
                logString.Append("\r\n");
                logString.Append("CapJrnEmptySensor=").Append(this.CapJrnEmptySensor.ToString());
                logString.Append("\r\n");
                logString.Append("CapJrnItalic=").Append(this.CapJrnItalic.ToString());
                logString.Append("\r\n");
                logString.Append("CapJrnNearEndSensor=").Append(this.CapJrnNearEndSensor.ToString());
                logString.Append("\r\n");
                logString.Append("CapJrnPresent=").Append(this.CapJrnPresent.ToString());
                logString.Append("\r\n");
                logString.Append("CapJrnUnderline=").Append(this.CapJrnUnderline.ToString());
                logString.Append("\r\n");
                logString.Append("CapMapCharacterSet=").Append(this.CapMapCharacterSet.ToString());
                logString.Append("\r\n");
                logString.Append("CapPowerReporting=").Append(this.CapPowerReporting.ToString());
                logString.Append("\r\n");
                logString.Append("CapRecPresent=").Append(this.CapRecPresent.ToString());
                logString.Append("\r\n");
                logString.Append("CapRec2Color=").Append(this.CapRec2Color.ToString());
                logString.Append("\r\n");
                logString.Append("CapRecBarCode=").Append(this.CapRecBarCode.ToString());
                logString.Append("\r\n");
                logString.Append("CapRecBitmap=").Append(this.CapRecBitmap.ToString());
                logString.Append("\r\n");
                logString.Append("CapRecBold=").Append(this.CapRecBold.ToString());
                logString.Append("\r\n");
                logString.Append("CapRecCartridgeSensor=").Append(this.CapRecCartridgeSensor.ToString());
                logString.Append("\r\n");
                logString.Append("CapRecColor=").Append(this.CapRecColor.ToString());
                logString.Append("\r\n");
                logString.Append("CapRecDHigh=").Append(this.CapRecDHigh.ToString());
                logString.Append("\r\n");
                logString.Append("CapRecDWide=").Append(this.CapRecDWide.ToString());
                logString.Append("\r\n");
                logString.Append("CapRecDWideDHigh=").Append(this.CapRecDWideDHigh.ToString());
                logString.Append("\r\n");
                logString.Append("CapRecEmptySensor=").Append(this.CapRecEmptySensor.ToString());
                logString.Append("\r\n");
                logString.Append("CapRecItalic=").Append(this.CapRecItalic.ToString());
                logString.Append("\r\n");
                logString.Append("CapRecLeft90=").Append(this.CapRecLeft90.ToString());
                logString.Append("\r\n");
                logString.Append("CapRecRight90=").Append(this.CapRecRight90.ToString());
                logString.Append("\r\n");
                logString.Append("CapRecRotate180=").Append(this.CapRecRotate180.ToString());
                logString.Append("\r\n");
                logString.Append("CapRecNearEndSensor=").Append(this.CapRecNearEndSensor.ToString());
                logString.Append("\r\n");
                logString.Append("CapRecStamp=").Append(this.CapRecStamp.ToString());
                logString.Append("\r\n");
                logString.Append("CapRecUnderline=").Append(this.CapRecUnderline.ToString());
                logString.Append("\r\n");
                logString.Append("CapSlp2Color=").Append(this.CapSlp2Color.ToString());
                logString.Append("\r\n");
                logString.Append("CapSlpBarCode=").Append(this.CapSlpBarCode.ToString());
                logString.Append("\r\n");
                logString.Append("CapSlpBitmap=").Append(this.CapSlpBitmap.ToString());
                logString.Append("\r\n");
                logString.Append("CapSlpBold=").Append(this.CapSlpBold.ToString());
                logString.Append("\r\n");
                logString.Append("CapSlpBothSidesPrint=").Append(this.CapSlpBothSidesPrint.ToString());
                logString.Append("\r\n");
                logString.Append("CapSlpCartridgeSensor=").Append(this.CapSlpCartridgeSensor.ToString());
                logString.Append("\r\n");
                logString.Append("CapSlpColor=").Append(this.CapSlpColor.ToString());
                logString.Append("\r\n");
                logString.Append("CapSlpDHigh=").Append(this.CapSlpDHigh.ToString());
                logString.Append("\r\n");
                logString.Append("CapSlpDWide=").Append(this.CapSlpDWide.ToString());
                logString.Append("\r\n");
                logString.Append("CapSlpDWideDHigh=").Append(this.CapSlpDWideDHigh.ToString());
                logString.Append("\r\n");
                logString.Append("CapSlpEmptySensor=").Append(this.CapSlpEmptySensor.ToString());
                logString.Append("\r\n");
                logString.Append("CapSlpFullSlip=").Append(this.CapSlpFullSlip.ToString());
                logString.Append("\r\n");
                logString.Append("CapSlpItalic=").Append(this.CapSlpItalic.ToString());
                logString.Append("\r\n");
                logString.Append("CapSlpLeft90=").Append(this.CapSlpLeft90.ToString());
                logString.Append("\r\n");
                logString.Append("CapSlpNearEndSensor=").Append(this.CapSlpNearEndSensor.ToString());
                logString.Append("\r\n");
                logString.Append("CapSlpPageMode=").Append(this.CapSlpPageMode.ToString());
                logString.Append("\r\n");
                logString.Append("CapSlpPresent=").Append(this.CapSlpPresent.ToString());
                logString.Append("\r\n");
                logString.Append("CapSlpRight90=").Append(this.CapSlpRight90.ToString());
                logString.Append("\r\n");
                logString.Append("CapSlpRotate180=").Append(this.CapSlpRotate180.ToString());
                logString.Append("\r\n");
                logString.Append("CapSlpUnderline=").Append(this.CapSlpUnderline.ToString());
                logString.Append("\r\n");
                logString.Append("CapStatisticsReporting=").Append(this.CapStatisticsReporting.ToString());
                logString.Append("\r\n");
                logString.Append("CapTransaction=").Append(this.CapTransaction.ToString());
                logString.Append("\r\n");
                logString.Append("CapUpdateFirmware=").Append(this.CapUpdateFirmware.ToString());
                logString.Append("\r\n");
                logString.Append("CapUpdateStatistics=").Append(this.CapUpdateStatistics.ToString());
                logString.Append("\r\n");
                logString.Append("CartridgeNotify=").Append(this.CartridgeNotify.ToString());
                logString.Append("\r\n");
                logString.Append("CheckHealthText=").Append(this.CheckHealthText.ToString());
                logString.Append("\r\n");
                logString.Append("Claimed=").Append(this.Claimed.ToString());
                logString.Append("\r\n");
                logString.Append("State=").Append(this.State.ToString());
                logString.Append("\r\n");
                logString.Append("Compatibility=").Append(this.Compatibility.ToString());
                logString.Append("\r\n");
                logString.Append("DeviceDescription=").Append(this.DeviceDescription.ToString());
                logString.Append("\r\n");
                logString.Append("DeviceEnabled=").Append(this.DeviceEnabled.ToString());
                logString.Append("\r\n");
                logString.Append("ErrorLevel=").Append(this.ErrorLevel.ToString());
                logString.Append("\r\n");
                logString.Append("ErrorStation=").Append(this.ErrorStation.ToString());
                logString.Append("\r\n");
                logString.Append("ErrorString=").Append(this.ErrorString.ToString());
                logString.Append("\r\n");
                logString.Append("FlagWhenIdle=").Append(this.FlagWhenIdle.ToString());
                logString.Append("\r\n");
                logString.Append("FreezeEvents=").Append(this.FreezeEvents.ToString());
                logString.Append("\r\n");
                logString.Append("MapCharacterSet=").Append(this.MapCharacterSet.ToString());
                logString.Append("\r\n");
                logString.Append("MapMode=").Append(this.MapMode.ToString());
                logString.Append("\r\n");
                logString.Append("OutputId=").Append(this.OutputId.ToString());
                logString.Append("\r\n");
                logString.Append("PageModeArea=").Append(this.PageModeArea.ToString());
                logString.Append("\r\n");
                logString.Append("PageModeDescriptor=").Append(this.PageModeDescriptor.ToString());
                logString.Append("\r\n");
                logString.Append("PageModeHorizontalPosition=").Append(this.PageModeHorizontalPosition.ToString());
                logString.Append("\r\n");
                logString.Append("PageModePrintArea=").Append(this.PageModePrintArea.ToString());
                logString.Append("\r\n");
                logString.Append("PageModePrintDirection=").Append(this.PageModePrintDirection.ToString());
                logString.Append("\r\n");
                logString.Append("PageModeStation=").Append(this.PageModeStation.ToString());
                logString.Append("\r\n");
                logString.Append("PageModeVerticalPosition=").Append(this.PageModeVerticalPosition.ToString());
                logString.Append("\r\n");
                logString.Append("PowerNotify=").Append(this.PowerNotify.ToString());
                logString.Append("\r\n");
                logString.Append("PowerState=").Append(this.PowerState.ToString());
                logString.Append("\r\n");
                // Entries from here on are written as "Name =" with a space before the equals
                // sign, unlike the entries above.
                logString.Append("RotateSpecial =").Append(this.RotateSpecial.ToString());
                logString.Append("\r\n");
                logString.Append("CapRecMarkFeed =").Append(this.CapRecMarkFeed.ToString());
                logString.Append("\r\n");
                logString.Append("CapRecPageMode =").Append(this.CapRecPageMode.ToString());
                logString.Append("\r\n");
                logString.Append("CapRecPaperCut =").Append(this.CapRecPaperCut.ToString());
                logString.Append("\r\n");
                // BinaryConversion is logged from the text worked out at the start of the method,
                // not from a property read at this point.
                logString.Append("BinaryConversion =").Append(paraBinaryCon.ToString());
                logString.Append("\r\n");
                logString.Append("ServiceObjectName =").Append("CPCLSO");
                logString.Append("\r\n");
                logString.Append("ServiceObjectDescription =").Append(this.ServiceObjectDescription.ToString());
                logString.Append("\r\n");
                logString.Append("ServiceObjectVersion =").Append(this.ServiceObjectVersion.ToString());
                logString.Append("\r\n");
                logString.Append("PhysicalDeviceName =").Append(this.DeviceName.ToString());
                logString.Append("\r\n");
                logString.Append("PhysicalDeviceDescription =").Append(this.DeviceDescription.ToString());
                logString.Append("\r\n");

                // The whole block goes to Log in one call, after all values have been gathered.
                Log(logString.ToString());
          }
            catch (Exception ex)
            {
                // Rethrows to the caller; this method, like the other helpers here, does no
                // recovery of its own.
                throw ex;
            }
        }

        /// <summary>
        /// Logs current state and list properties in the same Name=value CRLF block format used
        /// above: character set, cover and paper states, line metrics, and the supported-value
        /// lists. Each array property is flattened to comma-separated text, and Log runs once at
        /// the end.
        /// </summary>
        void DoPropertiesLogAfterEnable()
        {
            try
            {
                StringBuilder logString = new StringBuilder();
                logString.Append("UPOS Properties:");
                logString.Append("\r\n");
                logString.Append("----------------------------");
                logString.Append("\r\n");
                logString.Append("CharacterSet=").Append(this.CharacterSet.ToString());
                logString.Append("\r\n");
                logString.Append("CoverOpen=").Append(this.CoverOpen.ToString());
                logString.Append("\r\n");
                logString.Append("JrnCartridgeState=").Append(this.JrnCartridgeState.ToString());
                logString.Append("\r\n");
                logString.Append("JrnCurrentCartridge=").Append(this.JrnCurrentCartridge.ToString());
                logString.Append("\r\n");
                logString.Append("JrnEmpty=").Append(this.JrnEmpty.ToString());
                logString.Append("\r\n");
                logString.Append("JrnLetterQuality=").Append(this.JrnLetterQuality.ToString());
                logString.Append("\r\n");
                logString.Append("JrnLineChars=").Append(this.JrnLineChars.ToString());
                logString.Append("\r\n");
                logString.Append("JrnLineHeight=").Append(this.JrnLineHeight.ToString());
                logString.Append("\r\n");
                logString.Append("JrnLineSpacing=").Append(this.JrnLineSpacing.ToString());
                logString.Append("\r\n");
                logString.Append("JrnLineWidth=").Append(this.JrnLineWidth.ToString());
                logString.Append("\r\n");
                logString.Append("JrnNearEnd=").Append(this.JrnNearEnd.ToString());
                logString.Append("\r\n");
                logString.Append("RecCartridgeState=").Append(this.RecCartridgeState.ToString());
                logString.Append("\r\n");
                logString.Append("RecCurrentCartridge=").Append(this.RecCurrentCartridge.ToString());
                logString.Append("\r\n");
                logString.Append("RecEmpty=").Append(this.RecEmpty.ToString());
                logString.Append("\r\n");
                logString.Append("RecLetterQuality=").Append(this.RecLetterQuality.ToString());
                logString.Append("\r\n");
                logString.Append("RecLineChars=").Append(this.RecLineChars.ToString());
                logString.Append("\r\n");
                logString.Append("RecLineHeight=").Append(this.RecLineHeight.ToString());
                logString.Append("\r\n");
                logString.Append("RecLineSpacing=").Append(this.RecLineSpacing.ToString());
                logString.Append("\r\n");
                logString.Append("RecLinesToPaperCut=").Append(this.RecLinesToPaperCut.ToString());
                logString.Append("\r\n");
                logString.Append("RecLineWidth=").Append(this.RecLineWidth.ToString());
                logString.Append("\r\n");
                logString.Append("RecNearEnd=").Append(this.RecNearEnd.ToString());
                logString.Append("\r\n");
                logString.Append("RecSidewaysMaxChars=").Append(this.RecSidewaysMaxChars.ToString());
                logString.Append("\r\n");
                logString.Append("RecSidewaysMaxLines=").Append(this.RecSidewaysMaxLines.ToString());
                logString.Append("\r\n");
                // tempVal is reused for every array and reset to empty before each loop. The
                // length test puts a comma only between elements, so {42, 56} becomes 42,56 and an
                // empty array logs an empty value.
                string tempVal = string.Empty;
                // A null FontTypefaceList, or a null list in any of the loops below, throws
                // NullReferenceException on .Length, and no log is written.
                for (int i = 0; i < this.FontTypefaceList.Length; i++)
                {
                    if (tempVal.Length > 0)
                    {
                        tempVal = tempVal + "," + this.FontTypefaceList[i].ToString();
                    }
                    else
                    {
                        tempVal = this.FontTypefaceList[i].ToString();
                    }
                }
                logString.Append("FontTypefaceList Values=").Append(tempVal);
                logString.Append("\r\n");
                tempVal = string.Empty;
                for (int i = 0; i < this.RecBarCodeRotationList.Length; i++)
                {
                    if (tempVal.Length > 0)
                    {
                        tempVal = tempVal + "," + this.RecBarCodeRotationList[i].ToString();
                    }
                    else
                    {
                        tempVal = this.RecBarCodeRotationList[i].ToString();
                    }
                }
                logString.Append("RecBarCodeRotationList Values=").Append(tempVal);
                logString.Append("\r\n");
                tempVal = string.Empty;
                for (int i = 0; i < this.RecBitmapRotationList.Length; i++)
                {
                    if (tempVal.Length > 0)
                    {
                        tempVal = tempVal + "," + this.RecBitmapRotationList[i].ToString();
                    }
                    else
                    {
                        tempVal = this.RecBitmapRotationList[i].ToString();
                    }
                }
                logString.Append("RecBitmapRotationList Values=").Append(tempVal);
                logString.Append("\r\n");
                tempVal = string.Empty;
                for (int i = 0; i < this.RecLineCharsList.Length; i++)
                {
                    if (tempVal.Length > 0)
                    {
                        tempVal = tempVal + "," + this.RecLineCharsList[i].ToString();
                    }
                    else
                    {
                        tempVal = this.RecLineCharsList[i].ToString();
                    }
                }
                logString.Append("RecLineCharsList Values=").Append(tempVal);
                logString.Append("\r\n");
                tempVal = string.Empty;
                for (int i = 0; i < this.JrnLineCharsList.Length; i++)
                {
                    if (tempVal.Length > 0)
                    {
                        tempVal = tempVal + "," + this.JrnLineCharsList[i].ToString();
                    }
                    else
                    {
                        tempVal = this.JrnLineCharsList[i].ToString();
                    }
                }
                logString.Append("JrnLineCharsList Values=").Append(tempVal);
                logString.Append("\r\n");
                tempVal = string.Empty;
                for (int i = 0; i < this.CharacterSetList.Length; i++)
                {
                    if (tempVal.Length > 0)
                    {
                        tempVal = tempVal + "," + this.CharacterSetList[i].ToString();
                    }
                    else
                    {
                        tempVal = this.CharacterSetList[i].ToString();
                    }
                }
                logString.Append("CharacterSetList Values=").Append(tempVal);
                logString.Append("\r\n");
                // All entries are sent in this single call; nothing is logged if any read above
                // throws.
                Log(logString.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Scales receipt line height, spacing and width in place by a factor picked from MapMode.
        /// The stored values are multiplied on every run, so a second call in a non-default mode
        /// scales them again. For example, Metric applied twice turns 2 into 25 and then into 312.
        /// </summary>
        void UnitConversion()
        {
            /* <\TAG-2006-05-18&19\> */
            try
            {
                // Any MapMode other than English, Metric and Twips, Dots included, keeps factor 1,
                // so the values pass through unchanged.
                double factor = 1;
                switch (MapMode)
                {
                    // Example: in English mode a RecLineHeight of 24 becomes 120, and in Twips a
                    // RecLineSpacing of 10 becomes 72.
                    case MapMode.English: factor = 5; break;
                    case MapMode.Metric: factor = 12.5; break;
                    case MapMode.Twips: factor = 7.2; break;
                    default: factor = 1; break;
                }

                // Character and line counts stay as they are; only the lengths are scaled.
                // Convert.ToInt32 on a double rounds halves to the even neighbour. In Metric, 1
                // becomes 12 (from 12.5) and 3 becomes 38 (from 37.5).
                this.RecLineHeight = Convert.ToInt32(this.RecLineHeight * factor);
                this.RecLineSpacing = Convert.ToInt32(this.RecLineSpacing * factor);
                // RecLineWidth is written through Properties because the UPOS property of the
                // same name is read-only.
                this.Properties.RecLineWidth = Convert.ToInt32(this.Properties.RecLineWidth * factor);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            /* <\TAG-2006-05-18&19\> */
        }

        /// <summary>
        /// Records the requested alignment in currentJustify as 1, 2 or 3 for Left, Center and
        /// Right, then passes the text to FormJustificationString with "0" for both extra
        /// arguments. Any other alignment value makes no call and leaves currentJustify unchanged.
        /// </summary>
        private void SetJustification(string data, int alignment)
        {
            try
            {
                switch (alignment)
                {
                    case (int)PrintTextAttribute.Left:
                        this.currentJustify = 1;
                        this.FormJustificationString(data, "0", "0");
                        break;
                    case (int)PrintTextAttribute.Center:
                        this.currentJustify = 2;
                        this.FormJustificationString(data, "0", "0");
                        break;
                    case (int)PrintTextAttribute.Right:
                        this.currentJustify = 3;
                        this.FormJustificationString(data, "0", "0");
                        break;
                    // Unknown alignment codes are ignored without raising an error.
                    default: break;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Emits the buffered text for the current line by calling DoAlignment once for each
        /// non-empty buffer, in left, center, right order, passing the same mode to every call.
        /// </summary>
        private void DoJustify(string mode)
        {
            /* <\TAG-2006-05-19\> */
            string data = string.Empty;
            try
            {
                // Both flags are set before any output, so the first DoAlignment call always
                // starts with currentJustify at 1, whatever the previous line left there.
                this.yPOSIncreased = true;
                this.currentJustify = 1;
                // Empty buffers are skipped; a line with only centered text makes a single
                // DoAlignment call.
                if (this.leftText.Length > 0)
                {
                    data = this.leftText.ToString();
                    this.DoAlignment(data, (int)PrintTextAttribute.Left, mode);
                }
                if (this.centerText.Length > 0)
                {
                    data = this.centerText.ToString();
                    this.DoAlignment(data, (int)PrintTextAttribute.Center, mode);
                }
                if (this.rightText.Length > 0)
                {
                    data = this.rightText.ToString();
                    this.DoAlignment(data, (int)PrintTextAttribute.Right, mode);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // This runs whether or not DoAlignment throws. The bitmap table is cleared,
                // bmpNumberIncr returns to 1 and the three buffers are replaced with new empty
                // builders. The next line therefore starts empty, and the text of a line that
                // failed is dropped rather than emitted again.
                this.hsBitmap.Clear();
                this.bmpNumberIncr = 1;
                this.centerText = new StringBuilder();
                this.leftText = new StringBuilder();
                this.rightText = new StringBuilder();
                this.yPOSIncreased = true;
            }
            /* <\TAG-2006-05-19\> */
        }

        /// <summary>
        /// Decides whether the records from currentIndex on still fit in width. It starts from the
        /// dataLength already used and adds each record's character count times its character width
        /// and scale width. It returns true when the total does not exceed width.
        /// </summary>
        private bool CheckSpace(string[] dataArray, int currentIndex, int width, int dataLength)
        {
            try
            {
                int totalWidth = width;
                int length = dataLength;

                // The last array element is never measured. When currentIndex is at or past the
                // last index, the loop does not run and only dataLength is compared with width.
                for (int i = currentIndex; i < dataArray.Length - 1; i++)
                {
                    string fontInfo = dataArray[i].Substring(dataArray[i].IndexOf(this.ctrlCharColSeparator), dataArray[i].Length - dataArray[i].IndexOf(this.ctrlCharColSeparator));
                    string[] fontInfoArray = dataArray[i].Split(this.ctrlCharColSeparator);
                    // Each record splits on ctrlCharColSeparator into: field 0 the text, field 1
                    // the character width, fields 3 and 4 the height and width scales, and field 8
                    // the scale-width multiplier. A record with fewer than nine fields throws
                    // IndexOutOfRangeException, and a non-numeric field throws FormatException.
                    int scaleWidth = Convert.ToInt32(fontInfoArray[8]);
                    int charWidth = Convert.ToInt32(fontInfoArray[1]);
                    Convert.ToInt32(fontInfoArray[2]); //Height
                    int heightScale = Convert.ToInt32(fontInfoArray[3]);
                    int widthScale = Convert.ToInt32(fontInfoArray[4]);
                    string data = fontInfoArray[0];

                    // A scaled record ends the scan, but only after its own width is added below,
                    // because setting i only makes the next loop test fail.
                    if (heightScale > 0 || widthScale > 0)
                    {
                        i = dataArray.Length;
                    }

                    // When the text holds a space, only the characters up to and including the
                    // first space are counted, and the scan stops. Example: with charWidth 12 and
                    // scaleWidth 1, the text "ab cd" adds 3 × 12 = 36.
                    if (data.IndexOf(" ") >= 0)
                    {
                        length += data.Substring(0, data.IndexOf(" ") + 1).Length * charWidth * scaleWidth;
                        i = dataArray.Length;
                    }
                    else
                    {
                        // Text with no space is counted in full, and the scan moves on to the next
                        // record.
                        length += data.Length * charWidth * scaleWidth;
                    }
                }

                // A total equal to width counts as fitting. dataLength 40 plus 36 returns true
                // against a width of 76, and false against 75.
                if (length > totalWidth)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns a copy of a separator-delimited font record with its fifth field (index 4, the
        /// width scale that CheckSpace reads) replaced by 0 and the other fields unchanged. For
        /// example, the fields t,12,24,1,2,0 become t,12,24,1,0,0.
        /// </summary>
        private string CheckUnitFeed(string fontInfo)
        {
            try
            {
                StringBuilder retVal = new StringBuilder();
                // Each pass moves one field, together with its trailing separator, from the front
                // of fontInfo into retVal. After four passes, fontInfo starts at the field to be
                // replaced.
                for (int k = 0; k < 4; k++)
                {
                    int index = fontInfo.IndexOf(this.ctrlCharColSeparator);
                    retVal.Append(fontInfo.Substring(0, index + 1));
                    fontInfo = fontInfo.Remove(0, index + 1);
                }
                // j marks the end of the fifth field, so the record needs a separator after it.
                // Without one, IndexOf returns -1 and Substring(-1) throws
                // ArgumentOutOfRangeException.
                int j = fontInfo.IndexOf(this.ctrlCharColSeparator);
                // Writes 0 in place of the old value, however many digits it had, then appends the
                // rest of the record starting at that separator.
                retVal.Append("0").Append(fontInfo.Substring(j));
                return retVal.ToString();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
