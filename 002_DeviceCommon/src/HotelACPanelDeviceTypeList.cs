/*
 * Holds static arrays of device-type numbers that HotelACPanel checks with Contains on DeviceType
 * to choose optional configuration steps. Types 189, 197 and 10197 use the shared standby
 * routines. Types 197 and 10197 also have a language setting. Types 169, 178 and 184 have touch
 * sensitivity, and the colour list adds 189, 197 and 10197 to those. HotelACPanel does not refer
 * to mintHotelACDeviceType, to the button-sound list or to mintHotelNewACDeviceType3.
 */
namespace DeviceCommon
{
    public static class HotelACPanelDeviceTypeList
    {


        public static readonly int[] mintHotelACDeviceType = {   

            83, 85, 161, 166, 169, 178, 183, 184, 189, 197, 10197,
        
        }; 

       public static readonly int[] mintHotelNewACDeviceType ={   
                                                                 
            189, 197, 10197,
                                                          
            }; 
    
      public static readonly int[] mintHotelNewACDeviceTypeWithButtonSound ={   
                                                                 
            197, 10197,
    
      }; 


      public static readonly int[] mintHotelACDeviceTypeWithColor ={   
                                                                 
            169, 178, 184, 189, 197, 10197,
                                                          
            }; 

      public static readonly int[] mintHotelACDeviceTypeWithSensitivity ={   
                                                                 
            169, 178, 184,
                                                          
            }; 
         public static readonly int[] mintHotelNewACDeviceType2 ={   
                                                                            
            197, 10197,
                                                          
            }; 
         public static readonly int[] mintHotelNewACDeviceType3 ={   
                                                                            
            169,
                                                          
            }; 

    }
}
