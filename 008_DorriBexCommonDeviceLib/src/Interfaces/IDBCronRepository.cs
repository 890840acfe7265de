/*
 * Stores CronJobModel records by key. CronJob_Get_ToRun returns the jobs due at a given instant,
 * and the other methods read, update or delete records.
 */
using NodaTime;
using System.Collections.Generic;
using DorriBex.Common.DeviceLib.Cron;

namespace DorriBex.Common.DeviceLib.Interfaces
{
  public interface IDBCronRepository
  {
    void CronJob_Update(CronJobModel cronJob);
    List<CronJobModel> CronJob_Get_ToRun(Instant currentInstant);
    List<CronJobModel> CronJob_Get_All();
    void CronJob_Delete(string key);
    CronJobModel CronJob_Get(string key);
  }
}
