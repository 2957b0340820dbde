/*
 * Builds text snapshots of the printer's UPOS properties and appends each one, with a timestamp,
 * to the log file. It also handles several form events: the health check, clearing output,
 * clearing input errors and choosing the page mode station. Each property dump builds its whole
 * block in a StringBuilder and hands it to WriteLog only after every property has been read, so a
 * getter that throws leaves nothing half-written in the file. WriteLog opens the file through the
 * shared sw field for each entry and closes it again. The health-check and clear-output handlers
 * first ask ChkPrinterOpen about the shared objPOSPrinter, pass PosControlException to
 * RaiseException and show any other error in a message box.
 */
using System;
using System.Windows.Forms;
using Microsoft.PointOfService;
using System.IO;
using System.Reflection;
using System.Text;


namespace FendaVel
{
    public partial class RALREVEXTest : System.Windows.Forms.Form
    {

        // Do properties logging
        private void DoPropertiesLogging()
        {
            // Reads capability, status and identity properties of objPOSPrinter in a fixed order.
            // Each becomes a key=value pair on its own CRLF-terminated line under a header, and
            // the block goes to the log as one entry. If any getter throws, the method stops
            // before WriteLog, so none of the block is written and the exception goes back to the
            // caller.
            try
            {
               
                // Collecting the block in one builder means the log file is opened only once per
                // dump, by the single WriteLog call at the end.
                StringBuilder sBuilder = new StringBuilder();
                // sVals becomes the BinaryConversion text. It is "Nibble" or "Decimal" for a
                // legacy control object with that setting and "None" when the device is not a
                // legacy control object. It stays empty for a legacy object whose setting is
                // neither of the two.
                string sVals = string.Empty;
                // BinaryConversion belongs to ILegacyControlObject, so the type test must come
                // first. A device object that doesn't implement that interface has no such setting
                // to read and falls to the "None" branch.
                if (objPOSPrinter is ILegacyControlObject)
                {
                    if ((objPOSPrinter as ILegacyControlObject).BinaryConversion == Microsoft.PointOfService.BinaryConversion.Nibble)
                        sVals = "Nibble";
                    else if ((objPOSPrinter as ILegacyControlObject).BinaryConversion == Microsoft.PointOfService.BinaryConversion.Decimal)
                        sVals = "Decimal";
                    string sModelDesc = (objPOSPrinter as ILegacyControlObject).ControlObjectDescription;
                    string sControlVersion = (objPOSPrinter as ILegacyControlObject).ControlObjectVersion.ToString();
                }
                else
                {
                    sVals = "None";
                }
                string physicalName = "";
                // The service object name is read by reflection from its property
                // ServiceObjectName, so an absent property just leaves physicalName empty.
                if (objPOSPrinter != null)
                {
                    PropertyInfo property = objPOSPrinter.GetType().GetProperty("ServiceObjectName");
                    if (property != null)
                    {
                        // Passing null as the index arguments reads an ordinary, non-indexed
                        // property value.
                        physicalName = property.GetValue(objPOSPrinter, null).ToString();
                    }
                }
                // The block starts with "UPOS Properties:", then a dashed rule, then lines such as
                // "AsyncMode=False". The same header layout is used by DoPropertiesLogAfterEnable.
                sBuilder.Append("UPOS Properties:");
                sBuilder.Append("\r\n");
                sBuilder.Append("----------------------------");
                sBuilder.Append("\r\n");


                // Every value is turned into text with ToString. Booleans therefore print as True
                // or False, and enum values print by member name.
                sBuilder.Append("AsyncMode=").Append(objPOSPrinter.AsyncMode.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapCharacterSet=").Append(objPOSPrinter.CapCharacterSet.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapCompareFirmwareVersion=").Append(objPOSPrinter.CapCompareFirmwareVersion.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapConcurrentJrnRec=").Append(objPOSPrinter.CapConcurrentJrnRec.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapConcurrentRecSlp=").Append(objPOSPrinter.CapConcurrentRecSlp.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapConcurrentJrnSlp=").Append(objPOSPrinter.CapConcurrentJrnSlp.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapConcurrentPageMode=").Append(objPOSPrinter.CapConcurrentPageMode.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapCoverSensor=").Append(objPOSPrinter.CapCoverSensor.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapJrn2Color=").Append(objPOSPrinter.CapJrn2Color.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapJrnBold=").Append(objPOSPrinter.CapJrnBold.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapJrnCartridgeSensor=").Append(objPOSPrinter.CapJrnCartridgeSensor.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapJrnColor=").Append(objPOSPrinter.CapJrnColor.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapJrnDHigh=").Append(objPOSPrinter.CapJrnDHigh.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapJrnDWide=").Append(objPOSPrinter.CapJrnDWide.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapJrnDWideDHigh=").Append(objPOSPrinter.CapJrnDWideDHigh.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapJrnEmptySensor=").Append(objPOSPrinter.CapJrnEmptySensor.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapJrnItalic=").Append(objPOSPrinter.CapJrnItalic.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapJrnNearEndSensor=").Append(objPOSPrinter.CapJrnNearEndSensor.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapJrnPresent=").Append(objPOSPrinter.CapJrnPresent.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapJrnUnderline=").Append(objPOSPrinter.CapJrnUnderline.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapMapCharacterSet=").Append(objPOSPrinter.CapMapCharacterSet.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapPowerReporting=").Append(objPOSPrinter.CapPowerReporting.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapRecPresent=").Append(objPOSPrinter.CapRecPresent.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapRec2Color=").Append(objPOSPrinter.CapRec2Color.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapRecBarCode=").Append(objPOSPrinter.CapRecBarCode.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapRecBitmap=").Append(objPOSPrinter.CapRecBitmap.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapRecBold=").Append(objPOSPrinter.CapRecBold.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapRecCartridgeSensor=").Append(objPOSPrinter.CapRecCartridgeSensor.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapRecColor=").Append(objPOSPrinter.CapRecColor.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapRecDHigh=").Append(objPOSPrinter.CapRecDHigh.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapRecDWide=").Append(objPOSPrinter.CapRecDWide.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapRecDWideDHigh=").Append(objPOSPrinter.CapRecDWideDHigh.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapRecEmptySensor=").Append(objPOSPrinter.CapRecEmptySensor.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapRecItalic=").Append(objPOSPrinter.CapRecItalic.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapRecLeft90=").Append(objPOSPrinter.CapRecLeft90.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapRecRight90=").Append(objPOSPrinter.CapRecRight90.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapRecRotate180=").Append(objPOSPrinter.CapRecRotate180.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapRecNearEndSensor=").Append(objPOSPrinter.CapRecNearEndSensor.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapRecStamp=").Append(objPOSPrinter.CapRecStamp.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapRecUnderline=").Append(objPOSPrinter.CapRecUnderline.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapSlp2Color=").Append(objPOSPrinter.CapSlp2Color.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapSlpBarCode=").Append(objPOSPrinter.CapSlpBarCode.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapSlpBitmap=").Append(objPOSPrinter.CapSlpBitmap.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapSlpBold=").Append(objPOSPrinter.CapSlpBold.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapSlpBothSidesPrint=").Append(objPOSPrinter.CapSlpBothSidesPrint.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapSlpCartridgeSensor=").Append(objPOSPrinter.CapSlpCartridgeSensor.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapSlpColor=").Append(objPOSPrinter.CapSlpColor.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapSlpDHigh=").Append(objPOSPrinter.CapSlpDHigh.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapSlpDWide=").Append(objPOSPrinter.CapSlpDWide.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapSlpDWideDHigh=").Append(objPOSPrinter.CapSlpDWideDHigh.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapSlpEmptySensor=").Append(objPOSPrinter.CapSlpEmptySensor.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapSlpFullSlip=").Append(objPOSPrinter.CapSlpFullSlip.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapSlpItalic=").Append(objPOSPrinter.CapSlpItalic.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapSlpLeft90=").Append(objPOSPrinter.CapSlpLeft90.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapSlpNearEndSensor=").Append(objPOSPrinter.CapSlpNearEndSensor.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapSlpPageMode=").Append(objPOSPrinter.CapSlpPageMode.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapSlpPresent=").Append(objPOSPrinter.CapSlpPresent.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapSlpRight90=").Append(objPOSPrinter.CapSlpRight90.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapSlpRotate180=").Append(objPOSPrinter.CapSlpRotate180.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapSlpUnderline=").Append(objPOSPrinter.CapSlpUnderline.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapStatisticsReporting=").Append(objPOSPrinter.CapStatisticsReporting.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapTransaction=").Append(objPOSPrinter.CapTransaction.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapUpdateFirmware=").Append(objPOSPrinter.CapUpdateFirmware.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapUpdateStatistics=").Append(objPOSPrinter.CapUpdateStatistics.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CartridgeNotify=").Append(objPOSPrinter.CartridgeNotify.ToString());
                sBuilder.Append("\r\n");
                // CheckHealthText holds the text from the most recent CheckHealth call, so it
                // shows the outcome of a check run through btnChkHealth_Click.
                sBuilder.Append("CheckHealthText=").Append(objPOSPrinter.CheckHealthText.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("Claimed=").Append(objPOSPrinter.Claimed.ToString());
                sBuilder.Append("\r\n");
                // State prints the control's state name, for example State=Idle when no operation
                // is in progress.
                sBuilder.Append("State=").Append(objPOSPrinter.State.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("Compatibility=").Append(objPOSPrinter.Compatibility.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("DeviceDescription=").Append(objPOSPrinter.DeviceDescription.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("DeviceEnabled=").Append(objPOSPrinter.DeviceEnabled.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("ErrorLevel=").Append(objPOSPrinter.ErrorLevel.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("ErrorStation=").Append(objPOSPrinter.ErrorStation.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("ErrorString=").Append(objPOSPrinter.ErrorString.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("FlagWhenIdle=").Append(objPOSPrinter.FlagWhenIdle.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("FreezeEvents=").Append(objPOSPrinter.FreezeEvents.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("MapCharacterSet=").Append(objPOSPrinter.MapCharacterSet.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("MapMode=").Append(objPOSPrinter.MapMode.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("OutputId=").Append(objPOSPrinter.OutputId.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("PageModeArea=").Append(objPOSPrinter.PageModeArea.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("PageModeDescriptor=").Append(objPOSPrinter.PageModeDescriptor.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("PageModeHorizontalPosition=").Append(objPOSPrinter.PageModeHorizontalPosition.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("PageModePrintArea=").Append(objPOSPrinter.PageModePrintArea.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("PageModePrintDirection=").Append(objPOSPrinter.PageModePrintDirection.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("PageModeStation=").Append(objPOSPrinter.PageModeStation.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("PageModeVerticalPosition=").Append(objPOSPrinter.PageModeVerticalPosition.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("PowerNotify=").Append(objPOSPrinter.PowerNotify.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("PowerState=").Append(objPOSPrinter.PowerState.ToString());
                sBuilder.Append("\r\n");
                // From this key onward the labels carry a space before the equals sign, as in
                // "RotateSpecial =". Anything that splits these lines on '=' gets those keys with
                // a trailing space.
                sBuilder.Append("RotateSpecial =").Append(objPOSPrinter.RotateSpecial.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapRecMarkFeed =").Append(objPOSPrinter.CapRecMarkFeed.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapRecPageMode =").Append(objPOSPrinter.CapRecPageMode.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("CapRecPaperCut =").Append(objPOSPrinter.CapRecPaperCut.ToString());
                sBuilder.Append("\r\n");
                // sVals was already settled by the legacy-object test at the top of the method:
                // Nibble, Decimal, None or empty.
                sBuilder.Append("BinaryConversion =").Append(sVals.ToString());
                sBuilder.Append("\r\n");
                // These two lines write fixed text, not values read from the device.
                sBuilder.Append("ControlObjectDescription =").Append("Test Application");
                sBuilder.Append("\r\n");
                sBuilder.Append("ControlObjectVersion =").Append("1.1.9.0");
                sBuilder.Append("\r\n");
                // physicalName holds the value read by reflection, or stays empty when the
                // property was not found.
                sBuilder.Append("ServiceObjectName =").Append(physicalName.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("ServiceObjectDescription =").Append(objPOSPrinter.ServiceObjectDescription.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("ServiceObjectVersion =").Append(objPOSPrinter.ServiceObjectVersion.ToString());
                sBuilder.Append("\r\n");
                // The physical name and description lines are filled from DeviceName and
                // DeviceDescription. As a result, DeviceDescription appears twice in the block.
                sBuilder.Append("PhysicalDeviceName =").Append(objPOSPrinter.DeviceName.ToString());
                sBuilder.Append("\r\n");
                sBuilder.Append("PhysicalDeviceDescription =").Append(objPOSPrinter.DeviceDescription.ToString());
                sBuilder.Append("\r\n");
                 // This is the only write for the whole dump, so the block lands in the file as
                 // one timestamped entry.
                 WriteLog(sBuilder.ToString());
            }
            catch (Exception pce)
            {
                // Passes the failure to the caller. Because nothing has been written at this
                // point, the log holds no partial block.
                throw pce;
            }
        }


        // Do properties log after Enable
        private void DoPropertiesLogAfterEnable()
        {
            // Logs current settings, sensor states and line metrics of the journal and receipt
            // stations, using the same header and key=value layout as DoPropertiesLogging. Six
            // list properties follow, each joined into one comma-separated line. Any exception
            // skips the final write and goes back to the caller.
            try
            {
                StringBuilder logSB = new StringBuilder();

                logSB.Append("UPOS Properties:");
                logSB.Append("\r\n");
                logSB.Append("----------------------------");
                logSB.Append("\r\n");
                // CharacterSet is the active set number, and CharacterSetList near the end logs
                // all the set numbers the device offers.
                logSB.Append("CharacterSet=").Append(objPOSPrinter.CharacterSet.ToString());
                logSB.Append("\r\n");
                logSB.Append("CoverOpen=").Append(objPOSPrinter.CoverOpen.ToString());
                logSB.Append("\r\n");
                logSB.Append("JrnCartridgeState=").Append(objPOSPrinter.JrnCartridgeState.ToString());
                logSB.Append("\r\n");
                logSB.Append("JrnCurrentCartridge=").Append(objPOSPrinter.JrnCurrentCartridge.ToString());
                logSB.Append("\r\n");
                logSB.Append("JrnEmpty=").Append(objPOSPrinter.JrnEmpty.ToString());
                logSB.Append("\r\n");
                logSB.Append("JrnLetterQuality=").Append(objPOSPrinter.JrnLetterQuality.ToString());
                logSB.Append("\r\n");
                logSB.Append("JrnLineChars=").Append(objPOSPrinter.JrnLineChars.ToString());
                logSB.Append("\r\n");
                logSB.Append("JrnLineHeight=").Append(objPOSPrinter.JrnLineHeight.ToString());
                logSB.Append("\r\n");
                logSB.Append("JrnLineSpacing=").Append(objPOSPrinter.JrnLineSpacing.ToString());
                logSB.Append("\r\n");
                logSB.Append("JrnLineWidth=").Append(objPOSPrinter.JrnLineWidth.ToString());
                logSB.Append("\r\n");
                logSB.Append("JrnNearEnd=").Append(objPOSPrinter.JrnNearEnd.ToString());
                logSB.Append("\r\n");
                logSB.Append("RecCartridgeState=").Append(objPOSPrinter.RecCartridgeState.ToString());
                logSB.Append("\r\n");
                logSB.Append("RecCurrentCartridge=").Append(objPOSPrinter.RecCurrentCartridge.ToString());
                logSB.Append("\r\n");
                logSB.Append("RecEmpty=").Append(objPOSPrinter.RecEmpty.ToString());
                logSB.Append("\r\n");
                logSB.Append("RecLetterQuality=").Append(objPOSPrinter.RecLetterQuality.ToString());
                logSB.Append("\r\n");
                logSB.Append("RecLineChars=").Append(objPOSPrinter.RecLineChars.ToString());
                logSB.Append("\r\n");
                logSB.Append("RecLineHeight=").Append(objPOSPrinter.RecLineHeight.ToString());
                logSB.Append("\r\n");
                logSB.Append("RecLineSpacing=").Append(objPOSPrinter.RecLineSpacing.ToString());
                logSB.Append("\r\n");
                logSB.Append("RecLinesToPaperCut=").Append(objPOSPrinter.RecLinesToPaperCut.ToString());
                logSB.Append("\r\n");
                logSB.Append("RecLineWidth=").Append(objPOSPrinter.RecLineWidth.ToString());
                logSB.Append("\r\n");
                logSB.Append("RecNearEnd=").Append(objPOSPrinter.RecNearEnd.ToString());
                logSB.Append("\r\n");
                logSB.Append("RecSidewaysMaxChars=").Append(objPOSPrinter.RecSidewaysMaxChars.ToString());
                logSB.Append("\r\n");
                logSB.Append("RecSidewaysMaxLines=").Append(objPOSPrinter.RecSidewaysMaxLines.ToString());
                logSB.Append("\r\n");
                
                // One accumulator serves all six lists and is reset to empty before each. The
                // length check decides whether a comma goes before an element, so the first
                // element is written without one.
                string sVals = string.Empty;
                //1
                for (int k = 0; k < objPOSPrinter.FontTypefaceList.Length; k++)
                {
                    if (objPOSPrinter.FontTypefaceList[k] != null)
                    {

                        if (sVals.Length > 0)
                        {
                            sVals = sVals + "," + objPOSPrinter.FontTypefaceList[k].ToString();

                        }
                        else
                            sVals = objPOSPrinter.FontTypefaceList[k].ToString();
                    }
                }
                logSB.Append("FontTypefaceList Values=").Append(sVals);
                logSB.Append("\r\n");
            
                //2
                sVals = string.Empty;
                // Unlike the typeface loop, this loop and the ones after it do not test entries
                // for null before calling ToString on them.
                for (int k = 0; k < objPOSPrinter.RecBarCodeRotationList.Length; k++)
                {
                    if (sVals.Length > 0)
                    {
                        sVals = sVals + "," + objPOSPrinter.RecBarCodeRotationList[k].ToString();

                    }
                    else
                        sVals = objPOSPrinter.RecBarCodeRotationList[k].ToString();
                }
                logSB.Append("RecBarCodeRotationList Values=").Append(sVals);
                logSB.Append("\r\n");
            
                //3
                sVals = string.Empty;
                // Bitmap rotations are joined in the same order as the device returns them, with
                // the same comma rule.
                for (int k = 0; k < objPOSPrinter.RecBitmapRotationList.Length; k++)
                {
                    if (sVals.Length > 0)
                    {
                        sVals = sVals + "," + objPOSPrinter.RecBitmapRotationList[k].ToString();

                    }
                    else
                        sVals = objPOSPrinter.RecBitmapRotationList[k].ToString();
                }
                logSB.Append("RecBitmapRotationList Values=").Append(sVals);
                logSB.Append("\r\n");
            
                //4
                sVals = string.Empty;
                // Worked example with the entries 42 and 56: at k=0 sVals is empty and becomes
                // "42", and at k=1 it becomes "42,56". The line then reads "RecLineCharsList
                // Values=42,56".
                for (int k = 0; k < objPOSPrinter.RecLineCharsList.Length; k++)
                {
                    if (sVals.Length > 0)
                    {
                        sVals = sVals + "," + objPOSPrinter.RecLineCharsList[k].ToString();

                    }
                    else
                        sVals = objPOSPrinter.RecLineCharsList[k].ToString();
                }
                logSB.Append("RecLineCharsList Values=").Append(sVals);
                logSB.Append("\r\n");
            
                //5
                sVals = string.Empty;
                // The journal station's list is joined the same way as the receipt list above.
                for (int k = 0; k < objPOSPrinter.JrnLineCharsList.Length; k++)
                {
                    if (sVals.Length > 0)
                    {
                        sVals = sVals + "," + objPOSPrinter.JrnLineCharsList[k].ToString();

                    }
                    else
                        sVals = objPOSPrinter.JrnLineCharsList[k].ToString();
                }
                logSB.Append("JrnLineCharsList Values=").Append(sVals);
                logSB.Append("\r\n");
            
                //6
                sVals = string.Empty;
                // Character set numbers print as plain integers, separated by commas.
                for (int k = 0; k < objPOSPrinter.CharacterSetList.Length; k++)
                {
                    if (sVals.Length > 0)
                    {
                        sVals = sVals + "," + objPOSPrinter.CharacterSetList[k].ToString();

                    }
                    else
                        sVals = objPOSPrinter.CharacterSetList[k].ToString();
                }
                logSB.Append("CharacterSetList Values=").Append(sVals);
                logSB.Append("\r\n");

                // All six lists are written together with the properties above, as a single entry.
                WriteLog(logSB.ToString());

            }
            catch (Exception ex)
            {
                // Passes the exception to the caller. No part of this block has been written by
                // then.
                throw ex;
            }
        }


        /// <summary>
        /// Appends one entry to logFile: the current local time, the given text, and a line of
        /// eight dashes. Passing true to StreamWriter opens the file in append mode and creates it
        /// if it doesn't exist, so earlier entries are kept.
        /// </summary>
        private void WriteLog(string auditText)
        {
            try
            {
                //logging properties
                sw = new StreamWriter(logFile, true);
                // DateTime.Now.ToString uses the current culture's format, so the timestamp layout
                // follows the machine's regional settings.
                sw.WriteLine(DateTime.Now.ToString());
                sw.WriteLine(auditText);
               
                // The dashed line separates this entry from the timestamp of the next one.
                sw.WriteLine("--------");
            }
            catch (Exception ex)
            {
                // Errors from opening or writing the file are caught here and not passed on. A
                // logging failure therefore never reaches the property dumps or the event
                // handlers.
                ex.ToString();
            }
            finally
            {
                // Close flushes the buffered lines to disk and releases the file. If the
                // constructor threw, sw still holds the null left by the previous call, and the
                // check skips Close.
                if (sw != null)
                    sw.Close();
                // Leaves the shared field null between calls, so it never refers to a writer that
                // has already been closed.
                sw = null;
            }
        }

        /// <summary>
        /// Runs CheckHealth at the level chosen in cmbCheckLevel. Device errors go to
        /// RaiseException, and every other error is shown in a message box.
        /// </summary>
        private void btnChkHealth_Click(object sender, System.EventArgs e)
        {
            try
            {
                // ChkPrinterOpen decides whether the shared printer may be used. When it returns
                // false, the user is told and no device call is made.
                if (!ChkPrinterOpen())
                {
                    MessageBox.Show("OPOS Printer not opened", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Internal is only the starting value. Each matching case overwrites it, and the
                // default case runs no check at all.
                HealthCheckLevel healthCheckLevel = HealthCheckLevel.Internal;
                // The selected text is trimmed and upper-cased, so " external " and "External"
                // both select the external level. If nothing is selected, SelectedItem is null and
                // ToString throws, which ends in the general message box below.
                switch (cmbCheckLevel.SelectedItem.ToString().Trim().ToUpper())
                {
                    case "INTERNAL":
                        healthCheckLevel = Microsoft.PointOfService.HealthCheckLevel.Internal;
                        // Only the internal level shows the returned text to the user.
                        MessageBox.Show("Check Health Text:" + objPOSPrinter.CheckHealth(healthCheckLevel), "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case "EXTERNAL":
                        healthCheckLevel = Microsoft.PointOfService.HealthCheckLevel.External;
                        // The returned string is not displayed here. It stays readable through
                        // CheckHealthText, which DoPropertiesLogging records.
                        objPOSPrinter.CheckHealth(healthCheckLevel);

                        break;
                    case "INTERACTIVE":
                        healthCheckLevel = Microsoft.PointOfService.HealthCheckLevel.Interactive;
                        // The interactive level also ignores the return value and shows no message
                        // from this handler.
                        objPOSPrinter.CheckHealth(healthCheckLevel);
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // The checks run in order. Device errors from the POS library go to RaiseException
                // first, and only then is the message text compared.
                if (ex is PosControlException)
                {
                    RaiseException((PosControlException)ex);
                }
                else if (ex.Message.ToString() == "Exception has been thrown by the target of an invocation.")
                {
                    // This branch is taken only on an exact match of that message text, which is
                    // the default message of TargetInvocationException. A different or localized
                    // message falls through to the last branch.
                    MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)", 
                        "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Any other error shows its own message unchanged.
                    MessageBox.Show(ex.Message.ToString(), "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Discards output waiting at the printer, then returns the transaction and page mode
        /// controls to their idle look.
        /// </summary>
        private void btnClearOutput_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same open check as the health button. Without an open printer, ClearOutput is
                // never called.
                if (!ChkPrinterOpen())
                {
                    MessageBox.Show("OPOS Printer not opened", "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // ClearOutput discards the device's buffered and pending output. The check boxes
                // are reset only after it returns without throwing.
                objPOSPrinter.ClearOutput();
                // Both check boxes end unchecked and enabled, so the form no longer shows a
                // transaction or page mode as active once the buffers are cleared.
                chkTransaction.Checked = false;
                chkTransaction.Enabled = true;
                chkPageModeOn.Checked = false;
                chkPageModeOn.Enabled = true;

            }
            catch (Exception ex)
            {
                // Uses the same error routing as the health check: PosControlException first, then
                // the invocation-message match, then a plain message.
                if (ex is PosControlException)
                {
                    RaiseException((PosControlException)ex);
                }
                else if (ex.Message.ToString() == "Exception has been thrown by the target of an invocation.")
                {
                    MessageBox.Show("Problem may be any of the following\n1.Printer offline\n2.Invalid Logical Name\n3.Invalid Configuration XML file(Duplicate)",
                        "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(ex.Message.ToString(), "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Empty, so key presses in the print data box pass through without filtering.
        /// </summary>
        private void txtPrintData_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

        }


        /// <summary>
        /// Clears the error mark on txtBarcodeData once it holds non-blank text. prov.SetError with
        /// an empty string removes any error shown for that control. Text made only of spaces keeps
        /// the error.
        /// </summary>
        private void cmbBarcodeAlignment_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (txtBarcodeData.Text.Trim().Length > 0)
            {
                prov.SetError(txtBarcodeData, "");
            }
        }

        /// <summary>
        /// The same rule applies while typing, so the mark disappears as soon as the first
        /// non-space character appears.
        /// </summary>
        private void txtBarcodeData_TextChanged(object sender, System.EventArgs e)
        {
            if (txtBarcodeData.Text.Trim().Length > 0)
            {
                prov.SetError(txtBarcodeData, "");
            }
        }

        /// <summary>
        /// Empty, so barcode data keys are not filtered.
        /// </summary>
        private void txtBarcodeData_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Removes the error on txtLogoData as soon as it holds non-blank text. Whitespace alone
        /// leaves the error in place.
        /// </summary>
        private void txtLogoData_TextChanged(object sender, System.EventArgs e)
        {
            if (txtLogoData.Text.Trim().Length > 0)
            {
                prov.SetError(txtLogoData, "");
            }
        }

        /// <summary>
        /// Empty, so logo data keys are not filtered.
        /// </summary>
        private void txtLogoData_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Maps the chosen station name to currentPageModeStation. The text is upper-cased but not
        /// trimmed, so it must match a case label exactly. An unknown name leaves the earlier
        /// station in place. A null SelectedItem throws here, and there is no catch in this
        /// handler.
        /// </summary>
        private void cmbPageModeStation_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            switch (cmbPageModeStation.SelectedItem.ToString().ToUpper())
            {
                case "RECEIPT":
                    currentPageModeStation = Microsoft.PointOfService.PrinterStation.Receipt;
                    break;
                case "JOURNAL":
                    currentPageModeStation = Microsoft.PointOfService.PrinterStation.Journal;
                    break;
                case "TWORECEIPTJOURNAL":
                    currentPageModeStation = Microsoft.PointOfService.PrinterStation.TwoReceiptJournal;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Opens the property-setting dialog modally with the same objPOSPrinter instance, so any
        /// change made there applies to the printer this form uses. There is no open check here,
        /// and an error from creating or showing the dialog is shown as its message.
        /// </summary>
        private void btnSetProp_Click(object sender, System.EventArgs e)
        {
            try
            {
                RALREVEXSetProperties objSetPropsForm = new RALREVEXSetProperties(this.objPOSPrinter);
                // ShowDialog blocks this form until the dialog closes.
                objSetPropsForm.ShowDialog();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), "Contoso OPOS", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }


    }
}
