/*
 * Supplies every user-facing text for the customer and driver screens. Most properties check the
 * public SelectThaiLanguage field on each read and return either Thai or English, so setting the
 * field changes all later reads at once. Some properties ignore the field: they return fixed Thai,
 * fixed English, or one message that holds both languages. A few values are composite format
 * strings, with placeholders such as {0} and {1}, that callers fill with string.Format.
 */
namespace Taxi.DataTransfer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class TextOnScreen
    {
        /// <summary>
        /// Fixed English text, whatever SelectThaiLanguage says.
        /// </summary>
        public string CheckingAccount { get { return "Checking account info..."; } }

        /// <summary>
        /// English and Thai are joined in one string with a blank line between them, so the
        /// language flag is not consulted.
        /// </summary>
        public string PleaseOpenGPS { get { return "Can not connect to a GPS signal, please turn on GPS, For information please contact Call Center : 012 345 678\n\nไม่สามารถ เชื่อมต่อ GPS ได้ กรุณา เปิดสัญญาณ GPS, สอบถามข้อมูลการใช้งาน ติดต่อ Call Center : 012 345 678"; } }
        public string PleaseOpenInternet { get { return "Can not connect to Internet, please enable WIFI or 3G, For information please contact Call Center : 012 345 678\n\nไม่สามารถ เชื่อมต่อ Internet, กรุณา เปิดการใช้งาน WIFI หรือ 3G , สอบถามข้อมูลการใช้งาน ติดต่อ Call Center : 012 345 678"; } }
        /// <summary>
        /// Typical pattern: Thai when SelectThaiLanguage is true, English otherwise.
        /// </summary>
        public string FinidingLocation { get { if (SelectThaiLanguage) return "กำลังค้นหาตำแหน่งของท่าน กรุณารอซักครู่..."; else return "Finding your location, Please wait..."; } }
        public string WaittingTaxi { get { if (SelectThaiLanguage) return "กำลังรอการตอบรับจาก แท๊กซี่ ที่ท่านเรียก."; else return "Waiting for a response from the taxi you called."; } }
        public string IncorrectPhoneNumber { get { if (SelectThaiLanguage) return "เบอร์โทรศัพท์ ที่ท่านระบุ ไม่ถูกต้อง, กรุณาตรวจสอบอีกครั้ง."; else return "Your telephone number is not correct, please check."; } }
        /// <summary>
        /// Both variants end in a space, so text can be appended directly after them.
        /// </summary>
        public string PleaseFillYourPhoneNumber { get { if (SelectThaiLanguage) return "กรุณากรอกหมายเลข โทรศัพท์ และ กด "; else return "Please fill your Phone number and Let "; } }
        /// <summary>
        /// Leading spaces and a trailing ": " are part of the label text, so callers can place the
        /// number straight after it.
        /// </summary>
        public string PhoneNumber { get { if (SelectThaiLanguage) return "  เบอร์โทรศัพท์ : "; else return "  Phone Number : "; } }
        public string CallTaxi { get { if (SelectThaiLanguage) return "เรียก แท๊กซี่"; else return "Call Taxi"; } }
        public string PleaseWaitStillCallTaxi { get { if (SelectThaiLanguage) return "กำลังส่ง ข้อมูลการเรียกรถ..."; else return "Sending request car...";} }
        public string PleaseWait { get { if (SelectThaiLanguage) return "โปรดรอซักครู่..."; else return "Please wait...";} }
        public string PrepareTaxi { get { if (SelectThaiLanguage) return "กำลังโลหดข้อมูล รถแท๊คซี่ โปรดรอซักครู่..."; else return "Loading a taxi information, Please wait...";} }
        public string ConfirmCancel { get { if (SelectThaiLanguage) return "คุณต้องการที่จะยกเลิกการเรียก Taxi ?"; else return "Are you sure to cancelling the call ?"; } }
        public string Canceling { get { if (SelectThaiLanguage) return "  กำลังยกเลิกการเรียก Taxi..."; else return "  Cancelling the call..."; } }
        public string OK { get { if (SelectThaiLanguage) return "ตกลง"; else return "OK"; } }
        /// <summary>
        /// Despite its name, this returns a "Cancel" label in either language.
        /// </summary>
        public string NoCall { get { if (SelectThaiLanguage) return "ยกเลิก"; else return "Cancel"; } }
        public string NO { get { if (SelectThaiLanguage) return "ไม่ใช่"; else return "No"; } }
        public string Close { get { if (SelectThaiLanguage) return "ปิด"; else return "Close"; } }
       

        public string YourLocation { get { if (SelectThaiLanguage) return "คุณอยู่ที่นี่."; else return "Your Location";} }
        public string TaxiNotAvailable { get { if (SelectThaiLanguage) return "พนักงานขับรถกำลังให้บริการ ผู้โดยสารท่านอื่นอยู่ กรุณารอ และเรียกรถใหม่อีกครั้ง"; else return "Taxis are currently serving other passengers please wait and call again."; } }
        /// <summary>
        /// Used as the format argument of TaxiFunction.GetTaxiDescription, with {0} as the driver
        /// name and {1} as kilometres to two decimals, for example "Mr.{name} ( 3.46 km )".
        /// </summary>
        public string TaxiInfoFormat { get { if (SelectThaiLanguage) return "คุณ.{0} ( {1:0.00} กม. )"; else return "Mr.{0} ( {1:0.00} km )"; } }

        /// <summary>
        /// Removes every run of three spaces, so each "   - " line start becomes "- "; any other
        /// three-space run in the text would be removed as well.
        /// </summary>
        public string CallTaxiConditionPopup { get { return CallTaxiCondition.Replace("   ", ""); } }
        /// <summary>
        /// Both languages give the same twelve lines, each starting with three spaces and ending in
        /// "\n" except the last.
        /// </summary>
        public string CallTaxiCondition { get { 
            if (SelectThaiLanguage) return 
                    "   - บริการเรียกรถ 24 ชั่วโมง ภายในเชียงใหม่\n" +
                    "   - เบอร์โทรศัพท์ที่ท่านระบุ ต้องสามารถติดต่อได้\n" +
                    "   - ค่าบริการ 30 บาท + มิเตอร์\n" +
                    "   - รถจะไปรับ ใน 30 นาที (ช่วงเวลาปรกติ)\n" +
                    "   - รถจะไปรับ ใน 45 นาที (ช่วงเวลารถติด)\n" +
                    "   - ช่วงเวลารถติด เริ่ม 16.00 - 19.00 น.\n" +
                    "   - โซนรถติด คือ นิมมานเหมินทร์ และ ม.ช\n" +
                    "   - รถเป็นขนาดมาตรฐาน 3 ที่นั่งผู้โดยสาร และ บรรจุกระเป๋าเดินทางได้ 1 ใบ\n" +
                    "   - อนุญาติให้นั่งเกินจำนวนที่นั่งผู้โดยสารได้.\n" +
                    "   - แต่หากท่านมีกระเป๋าเดินทางจำนวนมาก กรุณาเรียกรถ มากกว่า 1 คัน\n" +
                    "   - สอบถามข้อมูลการใช้งาน ติดต่อ Call Center : 012 345 678\n" +
                    "   - www.cityride.example";
                else return 
                    "   - Taxi 24 hours in Chiang Mai\n" +
                    "   - Phone number you specify Needs to be contactable\n" +
                    "   - Service 30฿ + Meter\n" +
                    "   - Taxi will pick up in 30 minutes (normally)\n" +
                    "   - Taxi will pick up in 45 minutes (jam)\n" +
                    "   - Traffic jam period 16.00 - 19.00 o'clock\n" +
                    "   - Traffic jam zone Nimmanheamin, CMU\n" +
                    "   - Taxi is a standard car 3 passenger seater and 1 suitcase\n" +
                    "   - Allow to seat more than seater\n" +
                    "   - But if you have a lot of luggage, please call for more than one vehicle.\n" +
                    "   - For information please contact Call Center : 012 345 678\n" +
                    "   - www.cityride.example";
        } }

        /// <summary>
        /// Thai only, with no language switch; it uses the same three-space indent as
        /// CallTaxiCondition but has no popup variant that strips it.
        /// </summary>
        public string EmployeeTaxiCondition
        {
            get
            {
                return
                    "   - ซื้อรหัสบัตรเติมวันใช้งาน ติดต่อ 012 345 678\n" +
                    "   - กดเข้าคิวได้ 24 ชั่วโมง ภายในจังหวัดเชียงใหม่\n" +
                    "   - เบอร์โทรศัพท์ที่ท่านระบุ ต้องสามารถติดต่อได้\n" +
                    "   - กดเข้าคิวเมื่ออยู่บนรถ และ พร้อมออกรถแล้วเท่านั้น\n" +
                    "   - เก็บค่าบริการจากลูกค้า 30 บาท + มิเตอร์\n" +
                    "   - เมื่อได้รับงาน ต้องไปรับลูกค้าภายใน 30 นาที\n" +
                    "   - กรุณา กดออกจากคิวทันที หากพบว่าไม่พร้อมทำงาน\n" +
                    "   - ห้ามทิ้งงาน โดยเด็ดขาด หากพบจะถูกตัดสิทธิการใช้งาน\n" +
                    "   - กรุณาตรวจสอบน้ำมันและแก๊ส ให้พร้อมทำงานเสมอ\n" +
                    "   - สอบถามข้อมูลการใช้งาน ติดต่อ Call Center 012 345 678\n" +
                    "   - www.cityride.example";
            }
        }

        public string licenseCode { get { return "รหัสเติมวัน : "; } }
        /// <summary>
        /// Thai-only format string whose {0} receives the number of days remaining.
        /// </summary>
        public string licenseStatus { get { return "เติมเงิน ( วันคงเหลือ {0} )"; } }


        public string CustomerLocation { get { return "ลูกค้าอยู่ที่นี่."; } }

        /// <summary>
        /// Only the Thai variant has a {0} placeholder; string.Format ignores unused arguments, so
        /// passing a day count is fine in both languages.
        /// </summary>
        public string QueueSingInWithShowLicense { get { if (SelectThaiLanguage) return "เข้าคิว ( วันคงเหลือ {0} )"; else return "Queue In"; } }
        /// <summary>
        /// This and the following queue, accept and refill labels return Thai whatever the language
        /// flag says.
        /// </summary>
        public string QueueSiningIn { get {  return "กำลังส่งข้อมูลการเข้าคิว"; } }
        public string QueueSingIn { get { if (SelectThaiLanguage) return "เข้าคิว"; else return "Queue In"; } }


        public string PleaseWaitQueueSigningOut { get { return "กรุณารอซักครู่ระบบกำลังทำการส่งข้อมูล"; } }
        public string QueueSigningOut { get {  return "กำลังยกเลิกการเข้าคิว"; } }
        public string QueueSignOut { get {  return "ออกจากการต่อคิว"; } }
        public string QueueDone { get { return "เสร็จสิ้นการทำงาน"; } }
        public string PleaseAcceptJob { get { return "มีลูกค้าเรียกรถ กรุณากดเพื่อรับทราบการเรียกรถ."; } }
        public string AcceptJob { get {  return "รับทราบ และ หยุดการแจ้งเตือน"; } }

        public string PleaseFillRefillCode { get { return "กรุณาระบุ รหัสเติมวัน"; } }
        public string Refill { get { return "เติมเงิน"; } }
        public string RefillingInSytem { get { return "กำลังเติมจำนวนวัน เข้าสู่ระบบ"; } }

        /// <summary>
        /// Defaults to false, so every switching property returns English until a caller sets this
        /// to true.
        /// </summary>
        public bool SelectThaiLanguage = false;
    }    
}
